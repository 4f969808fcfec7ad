/*
 * Stores and shows scores through PlayerPrefs. newHighscore saves the final score, replaces the
 * best score only when it is beaten, records under "New" whether it was, and then loads the
 * GameOver scene. Start fills in its text elements according to which scene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HighscoreManager : MonoBehaviour
{
    /// <summary>
    /// These PlayerPrefs keys link the game and menu scenes. A key that was never set reads as 0.
    /// </summary>
    const string keyHigh = "Highscore";
    const string keySco = "Score";
    const string keyNew = "New";

    int points;
    const string preHigh = "Highscore: ";
    const string preSco = "Score: ";


    Text[] text;

    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Start")
        {
            // The child Text order decides which line is which: index 0 is the highscore, 1 the
            // score and 2 the message.
            text = GetComponentsInChildren<Text>();
            text[0].text = preHigh + PlayerPrefs.GetInt(keyHigh).ToString();
        }
        else if(SceneManager.GetActiveScene().name == "GameOver")
        {
            text = GetComponentsInChildren<Text>();
            text[0].text = preHigh + PlayerPrefs.GetInt(keyHigh).ToString();
            text[1].text = preSco + PlayerPrefs.GetInt(keySco).ToString();

            if (PlayerPrefs.GetInt(keySco) < PlayerPrefs.GetInt(keyHigh))
            {
                text[2].text = " ";
            }
            else if (PlayerPrefs.GetInt(keySco) == PlayerPrefs.GetInt(keyHigh) && PlayerPrefs.GetString(keyNew) == "no")
            {
                text[2].text = "Das war knapp!";
            }
            else
            {
                text[2].text = "Neuer Highscore!";
            }
        }
        else if (SceneManager.GetActiveScene().name == "Game")
        {
            gameObject.GetComponent<Text>().text = preHigh + PlayerPrefs.GetInt(keyHigh).ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void newHighscore(int score)
    {
        points = score;
        // Strictly greater: a tie leaves the stored best as it is and marks New as "no".
        if (PlayerPrefs.GetInt(keyHigh) < points)
        {
            PlayerPrefs.SetInt(keyHigh, points);
            PlayerPrefs.SetString(keyNew, "yes");
        }
        else
        {
            PlayerPrefs.SetString(keyNew, "no");
        }
        PlayerPrefs.SetInt(keySco, points);
        SceneManager.LoadScene("GameOver");
    }
}
