/*
 * Sets a time limit for each move. CountSeconds ticks every 0.1 seconds down from activeTime, and
 * once three seconds remain it hands over to Counter, which shows 3, 2, 1 a second apart and
 * raises OnTimeUp at 0. Any OnAction from the score or from lives resets the limit, and each
 * OnGameHarder from DifficultyColor shortens it along a ladder from 40 to 2 seconds. Shortly after
 * each reset it also raises OnCheckAgain, and a pause stops whichever chain is running until
 * resume.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultyTime : MonoBehaviour
{
    public GameObject text;
    public GameObject info;

    DifficultyColor color;
    ScoreCounter score;
    LifeController life;
    PauseGame pauseGame;

    /// <summary>
    /// HandleGameHarder compares activeTime with these exact constants, so activeTime must only
    /// ever hold one of them.
    /// </summary>
    const float easyTime = 40.0f;
    const float mediumTime = 30.0f;
    const float hardTime = 20.0f;
    const float extraHardTime = 10.0f;
    const float extremeTime = 6.0f;
    const float ultraTime = 3.0f;
    const float impossibleTime = 2.0f;

    float activeTime;
    float seconds;
    /// <summary>
    /// The digit shown in the final countdown. The value 4 marks that Counter has not started, so
    /// its first call shows 3.
    /// </summary>
    int lastSeconds;
    bool pause;

    public event System.Action OnTimeUp;
    public event System.Action OnCheckAgain;

    // Start is called before the first frame update
    void Start()
    {
        color = GetComponent<DifficultyColor>();
        score = FindObjectOfType<ScoreCounter>();
        life = FindObjectOfType<LifeController>();
        pauseGame = FindObjectOfType<PauseGame>();

        activeTime = easyTime;

        seconds = activeTime;
        lastSeconds = 4;
        pause = false;
        Invoke("CountSeconds", 0.1f);

        color.OnGameHarder += HandleGameHarder;
        score.OnAction += HandleAction;
        life.OnAction += HandleAction;
        pauseGame.OnPause += HandlePause;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Counter()
    {
        // While paused, or with more than three seconds left, Counter returns without rescheduling
        // itself. HandlePause calls it again on resume.
        if (!pause && seconds <= 3.0f)
        {
            lastSeconds--;
            text.GetComponent<Text>().text = lastSeconds.ToString();

            // At 0 nothing more is scheduled. LifeController answers OnTimeUp with its OnAction,
            // and HandleAction then starts a new tick chain.
            if (lastSeconds == 0)
            {
                OnTimeUp?.Invoke();
            }
            else
            {
                Invoke("Counter", 1.0f);
                FindObjectOfType<AudioManager>().PlayCounter();
            }
        }
    }

    void HandleGameHarder()
    {
        switch (activeTime)
        {
            case easyTime:
                activeTime = mediumTime;
                break;
            case mediumTime:
                activeTime = hardTime;
                break;
            case hardTime:
                activeTime = extraHardTime;
                break;
            case extraHardTime:
                activeTime = extremeTime;
                break;
            case extremeTime:
                activeTime = ultraTime;
                break;
            case ultraTime:
                activeTime = impossibleTime;
                break;
            case impossibleTime:
                break;
            default:
                Debug.LogError("Unknown Time found.");
                break;
        }
        info.GetComponent<Text>().text = "Schwierigkeit steigt";
        Invoke("VanishInfo", 1.0f);
    }

    void CountSeconds()
    {
        seconds -= 0.1f;

        // With 0.1-second ticks, this window catches about the third to fifth tick after a reset.
        // For example, after a reset to 40, seconds falls through 39.7, 39.6 and 39.5.
        if((seconds <= (activeTime - 0.3f)) && (seconds >= activeTime - 0.5f))
        {
            OnCheckAgain?.Invoke();
        }

        // Once three seconds remain, the tick chain ends and Counter takes over. Seconds then
        // stays where it is until HandleAction or a resume.
        if (seconds <= 3.0f)
        {
            Counter();
        }
        else if (!pause)
        {
            Invoke("CountSeconds", 0.1f);
        }
    }

    void VanishInfo()
    {
        info.GetComponent<Text>().text = " ";
    }

    void HandleAction()
    {
        // A value other than 4 means Counter has taken over and the tick chain has ended, so a new
        // chain is started here. Otherwise the chain is still running and only its count is reset,
        // so it is not doubled.
        if(lastSeconds != 4)
        {
            Invoke("CountSeconds", 0.1f);
        }

        seconds = activeTime;
        lastSeconds = 4;
        text.GetComponent<Text>().text = " ";
    }

    void HandlePause()
    {
        pause = !pause;
        if (!pause)
        {
            // Resumes whichever chain was active when the pause began; a tick still pending from
            // before a short pause is dropped, so only one chain runs.
            CancelInvoke("CountSeconds");
            CancelInvoke("Counter");
            // More than three seconds left means the tick chain was active. Otherwise Counter was
            // running.
            if(seconds > 3.0f)
            {
                Invoke("CountSeconds", 0.1f);
            }
            else
            {
                Counter();
            }
        }
    }
}
