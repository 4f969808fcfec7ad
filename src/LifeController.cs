/*
 * Keeps four lives, shown as four icons. Each OnLifeLost from CompareShapes or OnTimeUp from
 * DifficultyTime takes one away, raises OnAction, hides the next icon, shows an info message for
 * one second and plays a sound. At zero lives it raises OnGameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeController : MonoBehaviour
{
    public GameObject info;

    CompareShapes compare;
    DifficultyTime time;

    Image rec;
    Image tri;
    Image circ;
    Image diam;

    int lifePoints;

    public event System.Action OnAction;
    public event System.Action OnGameOver;

    // Start is called before the first frame update
    void Start()
    {
        lifePoints = 4;

        compare = FindObjectOfType<CompareShapes>();
        time = FindObjectOfType<DifficultyTime>();

        // Child image order fixes the icons: 0 rectangle, 1 triangle, 2 circle, 3 diamond.
        Image[] images = GetComponentsInChildren<Image>();

        rec = images[0];
        tri = images[1];
        circ = images[2];
        diam = images[3];

        rec.enabled = true;
        tri.enabled = true;
        circ.enabled = true;
        diam.enabled = true;

        compare.OnLifeLost += HandleLifeLost;
        time.OnTimeUp += HandleLifeLost;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void HandleLifeLost()
    {
        lifePoints--;
        // Raised before the icon and game-over steps, so DifficultyTime resets its limit even when
        // the last life goes.
        OnAction?.Invoke();

        // Icons disappear in reverse order: diamond at 3 lives left, then circle, triangle and
        // rectangle at 0. Values below zero match no case.
        switch (lifePoints)
        {
            case 3:
                diam.enabled = false;
                break;
            case 2:
                circ.enabled = false;
                break;
            case 1:
                tri.enabled = false;
                break;
            case 0:
                rec.enabled = false;
                break;
        }

        info.GetComponent<Text>().text = "Leben verloren";
        Invoke("VanishInfo", 1.0f);
        FindObjectOfType<AudioManager>().PlayLife();

        GameOver();
    }

    void GameOver()
    {
        // Compared for equality, so OnGameOver is raised only on the loss that brings the count to
        // exactly zero.
        if (lifePoints == 0)
        {
            OnGameOver?.Invoke();
        }
    }

    void VanishInfo()
    {
        info.GetComponent<Text>().text = " ";
    }
}
