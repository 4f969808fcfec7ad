/*
 * Fits the game screen to the device's aspect once at start. On tall screens it first nudges block
 * spawners and holes toward the centre, then sizes and places the pause panel, pause button,
 * score, life icons and difficulty texts as fixed fractions of screen width and height. Objects
 * are found through other components and by child order, so the hierarchy's order of Image and
 * Text children decides which element gets which size. Positions are worked out in screen pixels;
 * the examples below assume 1080 pixels wide.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageGameResolution : MonoBehaviour
{
    public RectTransform pausePanel;
    // Start is called before the first frame update
    void Start()
    {
        // Height over width, so taller portrait screens give larger values; for example, 1080 by
        // 2340 gives about 2.17.
        float screenRatio = (float)Screen.height / (float)Screen.width;
        GameObject[] spawners = FindObjectOfType<DetectClick>().blockSpawners;
        GameObject[] holes = FindObjectOfType<DetectClick>().holes;
        RectTransform pauseButton = FindObjectOfType<PauseGame>().GetComponent<RectTransform>();
        RectTransform scoreCounter = FindObjectOfType<ScoreCounter>().GetComponent<RectTransform>();
        // The first four Image components under the life controller, in hierarchy order, are taken
        // as the four life icons.
        RectTransform[] lifes = { FindObjectOfType<LifeController>().GetComponentsInChildren<Image>()[0].GetComponent<RectTransform>(),
                                  FindObjectOfType<LifeController>().GetComponentsInChildren<Image>()[1].GetComponent<RectTransform>(),
                                  FindObjectOfType<LifeController>().GetComponentsInChildren<Image>()[2].GetComponent<RectTransform>(),
                                  FindObjectOfType<LifeController>().GetComponentsInChildren<Image>()[3].GetComponent<RectTransform>()};
        // Indices 1 to 3 are used, skipping the first Image found, which GetComponentsInChildren
        // returns for the panel itself when it has one.
        RectTransform[] pausePanelImages = { pausePanel.gameObject.GetComponentsInChildren<Image>()[1].GetComponent<RectTransform>(),
                                             pausePanel.gameObject.GetComponentsInChildren<Image>()[2].GetComponent<RectTransform>(),
                                             pausePanel.gameObject.GetComponentsInChildren<Image>()[3].GetComponent<RectTransform>()};
        RectTransform pausePanelText = pausePanel.gameObject.GetComponentInChildren<Text>().GetComponent<RectTransform>();
        // Index 0 is the info text and index 1 the value text; they get different font sizes
        // below.
        RectTransform[] difficultyTimeText = { FindObjectOfType<DifficultyTime>().info.GetComponent<RectTransform>(),
                                               FindObjectOfType<DifficultyTime>().text.GetComponent<RectTransform>()};

        //change Art size to fit new resolution
        //16:9 or wider screens keep the default layout
        if(screenRatio <= 16f / 9f)
        {

        }
        else if(screenRatio <= 2f)
        {
            // For ratios above 16:9 up to exactly 2, such as 1080 by 2160. The case lists group
            // spawners by index mod 5, treating them as five columns. The outer columns move 0.25
            // units inward, the next ones 0.125 units, and the middle column stays, so the grid
            // narrows evenly. Any index of 25 or more logs an error and is left in place.
            for(int i = 0; i < spawners.Length; i++)
            {
                switch (i)
                {
                    case 0:
                    case 5:
                    case 10:
                    case 15:
                    case 20:
                        spawners[i].transform.position += new Vector3(0.25f, 0, 0);
                        break;
                    case 1:
                    case 6:
                    case 11:
                    case 16:
                    case 21:
                        spawners[i].transform.position += new Vector3(0.125f, 0, 0);
                        break;
                    case 2:
                    case 7:
                    case 12:
                    case 17:
                    case 22:
                        break;
                    case 3:
                    case 8:
                    case 13:
                    case 18:
                    case 23:
                        spawners[i].transform.position += new Vector3(-0.125f, 0, 0);
                        break;
                    case 4:
                    case 9:
                    case 14:
                    case 19:
                    case 24:
                        spawners[i].transform.position += new Vector3(-0.25f, 0, 0);
                        break;
                    default:
                        Debug.LogError("Unknown Spawner found.");
                        break;
                }
            }
        }
        else
        {
            // Screens taller than 2:1 get twice the shift, 0.5 and 0.25 units.
            for (int i = 0; i < spawners.Length; i++)
            {
                switch (i)
                {
                    case 0:
                    case 5:
                    case 10:
                    case 15:
                    case 20:
                        spawners[i].transform.position += new Vector3(0.5f, 0, 0);
                        break;
                    case 1:
                    case 6:
                    case 11:
                    case 16:
                    case 21:
                        spawners[i].transform.position += new Vector3(0.25f, 0, 0);
                        break;
                    case 2:
                    case 7:
                    case 12:
                    case 17:
                    case 22:
                        break;
                    case 3:
                    case 8:
                    case 13:
                    case 18:
                    case 23:
                        spawners[i].transform.position += new Vector3(-0.25f, 0, 0);
                        break;
                    case 4:
                    case 9:
                    case 14:
                    case 19:
                    case 24:
                        spawners[i].transform.position += new Vector3(-0.5f, 0, 0);
                        break;
                    default:
                        Debug.LogError("Unknown Spawner found.");
                        break;
                }
            }
            // Only this tallest branch moves holes: 0 and 2 shift by +0.4 units on x and 1 and 3
            // by −0.4, so the two pairs move toward each other.
            for (int i = 0; i < holes.Length; i++)
            {
                switch (i)
                {
                    case 0:
                    case 2:
                        holes[i].transform.position += new Vector3(0.4f, 0, 0);
                        break;
                    case 1:
                    case 3:
                        holes[i].transform.position += new Vector3(-0.4f, 0, 0);
                        break;
                    default:
                        Debug.LogError("Unknown Hole found.");
                        break;
                }
            }
        }

        //change size of pausePanel after new size of spawners
        pausePanel.sizeDelta = new Vector2(pausePanel.sizeDelta.x, (15f / 16f) * Screen.height);
        // The height is 15/16 of the screen, and centring at half that height puts the panel's
        // bottom at the screen bottom under a centred pivot. A 2160 screen gives 2025 tall at y
        // 1012.5. Later lines read this height, so it must be set first.
        pausePanel.position = new Vector3(pausePanel.position.x, pausePanel.sizeDelta.y / 2, 0);

        //pause button
        pauseButton.sizeDelta = new Vector2((5f / 54f) * Screen.width, (5f / 54f) * Screen.width);
        // The button is 100 pixels square with its centre 60 pixels in from the left and top
        // edges.
        pauseButton.position = new Vector3((3f / 54f) * Screen.width, -(3f / 54f) * Screen.width + Screen.height, 0);

        //score counter
        scoreCounter.GetComponent<Text>().fontSize = (int)((23f / 270f) * Screen.width);
        // Gives a font of 92, because the int cast drops fractions, and a box of 510 by 120.
        scoreCounter.sizeDelta = new Vector2((51f / 108f) * Screen.width, (6f / 54f) * Screen.width);
        // Screen.width / 2 is integer division, so odd widths lose half a pixel. At 1080 the
        // centre x is 540 − 160 = 380, and the box's top meets the screen top.
        scoreCounter.position = new Vector3(-(16f / 54f) * Screen.width / 2 + Screen.width / 2, -scoreCounter.sizeDelta.y / 2 + Screen.height, 0);

        //lifes
        foreach(RectTransform life in lifes)
        {
            // Each icon is 100 pixels square.
            life.sizeDelta = new Vector2((5f / 54f) * Screen.width, (5f / 54f) * Screen.width);
        }
        // The icons step left from the top-right corner, 110 pixels apart: centres at x 1020, 910,
        // 800 and 690, all 60 pixels below the top.
        lifes[0].position = new Vector3(-(3f / 54f) * Screen.width + Screen.width, -(3f / 54f) * Screen.width + Screen.height, 0);
        lifes[1].position = new Vector3(-(17f / 108f) * Screen.width + Screen.width, -(3f / 54f) * Screen.width + Screen.height, 0);
        lifes[2].position = new Vector3(-(14f / 54f) * Screen.width + Screen.width, -(3f / 54f) * Screen.width + Screen.height, 0);
        lifes[3].position = new Vector3(-(39f / 108f) * Screen.width + Screen.width, -(3f / 54f) * Screen.width + Screen.height, 0);

        //pausePanel Images
        pausePanelImages[0].sizeDelta = new Vector2((25f / 108f) * Screen.width, (25f / 108f) * Screen.width);
        // Images 0 and 1 are 250-pixel squares; image 2 keeps its width and takes only the height.
        pausePanelImages[1].sizeDelta = new Vector2((25f / 108f) * Screen.width, (25f / 108f) * Screen.width);
        pausePanelImages[2].sizeDelta = new Vector2(pausePanelImages[2].sizeDelta.x, (25f / 108f) * Screen.width);
        // Images 0 and 1 mirror each other at three quarters and one quarter of the width, x 810
        // and 270. Image 1 copies image 0's height so both sit on one row.
        pausePanelImages[0].position = new Vector3(-(1f / 4f) * Screen.width + Screen.width, pausePanelImages[0].position.y, 0);
        pausePanelImages[1].position = new Vector3((1f / 4f) * Screen.width, pausePanelImages[0].position.y, 0);
        // The panel's centre plus 22/45 of its half height: with a 2025 panel, 495 + 1012.5 =
        // 1507.5, about three quarters up the panel.
        pausePanelImages[2].position = new Vector3(pausePanelImages[2].position.x, (22f / 45f) * pausePanel.sizeDelta.y / 2 + pausePanel.sizeDelta.y / 2, 0);

        //pausePanelText
        pausePanelText.GetComponent<Text>().fontSize = (int)((6f / 54f) * Screen.width);
        // Font 120, box height 150, centre at 11/45 of the panel height, about 495 for a 2025
        // panel; this relies on the panel height set above.
        pausePanelText.sizeDelta = new Vector2(pausePanelText.sizeDelta.x, (5f / 36f) * Screen.width);
        pausePanelText.position = new Vector3(pausePanelText.position.x, (11f / 45f) * pausePanel.sizeDelta.y, 0);

        //difficultyTimeText
        difficultyTimeText[0].GetComponent<Text>().fontSize = (int)((6f / 54f) * Screen.width);
        // The info text gets font 120 and the value text 130.
        difficultyTimeText[1].GetComponent<Text>().fontSize = (int)((13f / 108f) * Screen.width);
        difficultyTimeText[0].sizeDelta = new Vector2(difficultyTimeText[0].sizeDelta.x, (15f / 54f) * Screen.width);
        difficultyTimeText[1].sizeDelta = new Vector2((19f / 216f) * Screen.width, (8f / 54f) * Screen.width);
        // Both are measured down from the top. On a 2160 screen the centres are at 1653.75 and
        // 1586.25, so the value sits just below the info line.
        difficultyTimeText[0].position = new Vector3(difficultyTimeText[0].position.x, -(15f / 64) * Screen.height + Screen.height, 0);
        difficultyTimeText[1].position = new Vector3(difficultyTimeText[1].position.x, -(17f / 64f) * Screen.height + Screen.height, 0);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
