/*
 * Shows or hides the instructions panel by flipping the enabled state of images 1 to 4 and texts 0
 * to 6 among its children. If the Settings panel is open, it is closed first, so only one panel is
 * shown at a time. Settings and StartGame read the active flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour
{
    public bool active;
    Image[] images;
    Text[] texts;

    // Start is called before the first frame update
    void Start()
    {
        active = false;

        images = GetComponentsInChildren<Image>();
        texts = GetComponentsInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Instructions()
    {
        if (FindObjectOfType<Settings>().active)
        {
            FindObjectOfType<Settings>().Options();
        }
        // Everything here is flipped, not set, so the panel's children must start hidden for
        // active false to match what is on screen.
        active = !active;
        images[1].enabled = !images[1].enabled;
        images[2].enabled = !images[2].enabled;
        images[3].enabled = !images[3].enabled;
        images[4].enabled = !images[4].enabled;
        texts[0].enabled = !texts[0].enabled;
        texts[1].enabled = !texts[1].enabled;
        texts[2].enabled = !texts[2].enabled;
        texts[3].enabled = !texts[3].enabled;
        texts[4].enabled = !texts[4].enabled;
        texts[5].enabled = !texts[5].enabled;
        texts[6].enabled = !texts[6].enabled;
    }
}
