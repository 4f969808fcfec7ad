/*
 * Recolours the holes on a timer. The countdown runs as a chain of 0.1-second Invoke ticks, and
 * when it reaches zero every hole changes sprite, OnHoleChange fires and the count restarts from
 * activeTime. Each ScoreCounter.OnHarder raises OnGameHarder and moves activeTime one step down a
 * ladder from 20 to 0.7 seconds. An OnChangeHole from DetectPossibilities restarts the count
 * without recolouring. A pause lets the tick chain lapse, and resuming starts a new one.
 */
using UnityEngine;

public class DifficultyColor : MonoBehaviour
{
    public GameObject[] holes;
    public GameObject points;

    DetectPossibilities possibilities;
    ScoreCounter score;
    PauseGame pauseGame;

    /// <summary>
    /// HandleHarder compares activeTime with these exact constants, so activeTime must only ever be
    /// set to one of them.
    /// </summary>
    const float easyTime = 20.0f;
    const float mediumTime = 15.0f;
    const float hardTime = 10.0f;
    const float extraHardTime = 5.0f;
    const float extremeTime = 3.0f;
    const float ultraTime = 1.5f;
    const float impossibleTime = 0.7f;

    float activeTime;
    /// <summary>
    /// Seconds left until the next recolouring; each tick takes 0.1 off it, so 20 seconds take
    /// about 200 ticks.
    /// </summary>
    float seconds;
    bool pause;

    public event System.Action OnGameHarder;
    public event System.Action OnHoleChange;

    // Start is called before the first frame update
    void Start()
    {
        possibilities = FindObjectOfType<DetectPossibilities>();
        score = points.GetComponent<ScoreCounter>();
        pauseGame = FindObjectOfType<PauseGame>();

        activeTime = easyTime;

        pause = false;
        seconds = activeTime;
        Invoke("countSeconds", 0.1f);

        possibilities.OnChangeHole += HandleChangeHole;
        score.OnHarder += HandleHarder;
        pauseGame.OnPause += HandlePause;
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void NewColours()
    {
        // If the countdown runs out during a pause, nothing happens here and the chain stops. The
        // restart in HandlePause then ticks again, finds seconds at or below zero and comes back
        // here.
        if (!pause)
        {
            foreach (GameObject hole in holes)
            {
                hole.GetComponent<Hole>().ChangeSprite();
            }

            seconds = activeTime;
            OnHoleChange?.Invoke();
            // Starts a fresh tick chain, because the previous one ended when it called NewColours.
            Invoke("countSeconds", 0.1f);
        }
    }

    void HandleHarder()
    {
        // Raised before the interval changes here, so DifficultyTime steps its own ladder from the
        // same event.
        OnGameHarder?.Invoke();
        // Each call moves down one step, for example from 20 to 15 on the first call. At 0.7 it
        // stays there.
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
    }

    void countSeconds()
    {
        seconds -= 0.1f;

        if (seconds <= 0.0f)
        {
            NewColours();
        }
        else if (!pause)
        {
            // While paused no further tick is scheduled, so the chain ends until HandlePause
            // starts a new one.
            Invoke("countSeconds", 0.1f);
        }
    }

    void HandleChangeHole()
    {
        // Only resets the count. The running chain goes on, so a forced change by
        // DetectPossibilities also gives a full interval.
        seconds = activeTime;
    }

    void HandlePause()
    {
        pause = !pause;
        if (!pause)
        {
            // A tick still pending from before a short pause is dropped, so only one chain runs.
            CancelInvoke("countSeconds");
            Invoke("countSeconds", 0.1f);
        }
    }
}
