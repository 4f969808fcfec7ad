using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GameStart()
    {
        // Starting is ignored while an overlay is open, so a tap on the overlay cannot fall
        // through to the start button.
        if (!FindObjectOfType<Settings>().active && !FindObjectOfType<HowToPlay>().active)
        {
            SceneManager.LoadScene("Game");
        }
    }
}
