using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the pause overlay from the pause button and the overlay's resume button. DetectClick,
/// DifficultyColor and DifficultyTime flip their own pause flags on OnPause, so the overlay starts
/// hidden and every call alternates pause and resume.
/// </summary>
public class PauseGame : MonoBehaviour
{
    Image[] images;
    Text[] texts;

    public event System.Action OnPause;

    // Start is called before the first frame update
    void Start()
    {
        images = GetComponentsInChildren<Image>();
        texts = GetComponentsInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Pause()
    {
        // Index 0 is skipped because GetComponentsInChildren includes the pause button's own Image,
        // which stays visible.
        images[1].enabled = !images[1].enabled;
        images[2].enabled = !images[2].enabled;
        images[3].enabled = !images[3].enabled;
        images[4].enabled = !images[4].enabled;
        texts[0].enabled = !texts[0].enabled;
        OnPause?.Invoke();
    }
}
