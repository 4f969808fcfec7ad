using UnityEngine;
using UnityEngine.SceneManagement;

public class RetryGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reloads the gameplay scene, which starts a fresh run with score zero and four lives.
    /// </summary>
    public void Retry()
    {
        SceneManager.LoadScene("Game");
    }
}
