/*
 * Runs the settings panel and keeps volume and mute in PlayerPrefs. Options closes the HowToPlay
 * panel first if it is open, then flips the visibility of this panel's children. A Mute value of 1
 * means sound on: the slider can be used and images 5 and 6 get sprites 0 and 3. A value of 0
 * locks the slider and uses sprites 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public const string keyVol = "Volume";
    public const string keyMute = "Mute";
    /// <summary>
    /// Needs at least four sprites, used in the pairs described above.
    /// </summary>
    public Sprite[] mutes;

    public bool active;
    Image[] images;
    Text[] texts;
    
    // Start is called before the first frame update
    void Start()
    {
        active = false;

        images = GetComponentsInChildren<Image>();
        texts = GetComponentsInChildren<Text>();

        // A volume never saved reads as 0.
        FindObjectOfType<Slider>().value = PlayerPrefs.GetFloat(keyVol);

        // A Mute key never set reads as 0, so a first run starts with the slider locked.
        if (PlayerPrefs.GetInt(keyMute) == 1)
        {
            FindObjectOfType<Slider>().interactable = true;
            images[5].sprite = mutes[0];
            images[6].sprite = mutes[3];
        }
        else
        {
            FindObjectOfType<Slider>().interactable = false;
            images[5].sprite = mutes[1];
            images[6].sprite = mutes[2];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Options()
    {
        // While this panel is being opened, its active flag is still false, so Instructions does
        // not call back into Options.
        if (FindObjectOfType<HowToPlay>().active)
        {
            FindObjectOfType<HowToPlay>().Instructions();
        }
        active = !active;
        images[1].enabled = !images[1].enabled;
        images[2].enabled = !images[2].enabled;
        images[3].enabled = !images[3].enabled;
        images[4].enabled = !images[4].enabled;
        images[5].enabled = !images[5].enabled;
        images[6].enabled = !images[6].enabled;
        texts[0].enabled = !texts[0].enabled;
        texts[1].enabled = !texts[1].enabled;
    }

    public void VolumeChange()
    {
        // Saves the slider's current value each time this runs.
        PlayerPrefs.SetFloat(keyVol, FindObjectOfType<Slider>().value);
    }

    public void Mute()
    {
        PlayerPrefs.SetInt(keyMute, 0);
        FindObjectOfType<Slider>().interactable = false;
        images[5].sprite = mutes[1];
        images[6].sprite = mutes[2];
    }

    public void Unmute()
    {
        PlayerPrefs.SetInt(keyMute, 1);
        FindObjectOfType<Slider>().interactable = true;
        images[5].sprite = mutes[0];
        images[6].sprite = mutes[3];
    }
}
