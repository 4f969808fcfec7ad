/*
 * Counts the points reported by CompareShapes.OnNewPoint and shows them after the "Score:" prefix.
 * It raises OnAction on every point and OnHarder when the total reaches one of six thresholds. On
 * LifeController.OnGameOver it passes the score to HighscoreManager, which saves it and loads the
 * game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
    LifeController life;
    CompareShapes compare;

    int score;
    const string prefix = "Score:";
    /// <summary>
    /// The exact totals at which difficulty rises. The score only grows by one at a time and is
    /// compared for equality, so each threshold fires once. Six steps take DifficultyColor from 20
    /// seconds down to 0.7.
    /// </summary>
    const int maxEasy = 25;
    const int maxMedium = 75;
    const int maxHard = 125;
    const int maxExtraHard = 200;
    const int maxExtreme = 275;
    const int maxUltra = 375;

    public event System.Action OnHarder;
    public event System.Action OnAction;

    // Start is called before the first frame update
    void Start()
    {
        score = 0;
        life = FindObjectOfType<LifeController>();
        compare = FindObjectOfType<CompareShapes>();
        gameObject.GetComponent<Text>().text = prefix + score.ToString();
        life.OnGameOver += HandleGameOver;
        compare.OnNewPoint += HandleNewPoint;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void HandleNewPoint()
    {
        score++;
        // Raised before the text updates. DifficultyTime resets the move limit on it, and
        // DetectPossibilities checks again.
        OnAction?.Invoke();
        gameObject.GetComponent<Text>().text = prefix + score.ToString();
        FindObjectOfType<AudioManager>().PlayPoint();

        // For example, the 25th point raises OnHarder and plays a sound, while the 26th does
        // nothing.
        GameHarder();
    }

    void GameHarder()
    {
        // Above 375 no more steps follow.
        switch (score)
        {
            case maxEasy:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
            case maxMedium:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
            case maxHard:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
            case maxExtraHard:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
            case maxExtreme:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
            case maxUltra:
                OnHarder?.Invoke();
                FindObjectOfType<AudioManager>().PlayHarder();
                break;
        }
    }

    public int getScore()
    {
        return score;
    }

    void HandleGameOver()
    {
        // The scene change happens inside newHighscore.
        FindObjectOfType<HighscoreManager>().newHighscore(score);
    }
}
