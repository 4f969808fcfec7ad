/*
 * Plays one of four sound effects through a single AudioSource on this object. The volume is set
 * once in Start from saved preferences, so Start must run before any Play method is called.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip counter;
    public AudioClip point;
    public AudioClip harder;
    public AudioClip life;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // A stored Mute value of 1 applies the saved Volume. Any other value silences the source,
        // including an unset key, which GetInt reads as 0.
        if(PlayerPrefs.GetInt("Mute") == 1)
        {
            audioSource.volume = PlayerPrefs.GetFloat("Volume");
        }
        else
        {
            audioSource.volume = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every Play method swaps the clip on the one shared source, so a new sound cuts off the
    /// current one.
    /// </summary>
    public void PlayCounter()
    {
        audioSource.clip = counter;
        audioSource.Play();
    }

    public void PlayPoint()
    {
        audioSource.clip = point;
        audioSource.Play();
    }

    public void PlayHarder()
    {
        audioSource.clip = harder;
        audioSource.Play();
    }

    public void PlayLife()
    {
        audioSource.clip = life;
        audioSource.Play();
    }
}
