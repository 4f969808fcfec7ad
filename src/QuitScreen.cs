using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitScreen : MonoBehaviour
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
    /// Returns to the main menu scene; the name must match a scene in the build settings.
    /// </summary>
    public void QuitScene()
    {
        SceneManager.LoadScene("Start");
    }
}
