/*
 * Lays out the game-over screen once at start. The retry and quit buttons, the logo found by its
 * "Logo" tag and three text elements are resized and placed as fixed fractions of Screen.width and
 * Screen.height. Sizes and font sizes follow the width, and the vertical positions follow the
 * height.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageEndResolution : MonoBehaviour
{
    RectTransform[] buttons;
    RectTransform logo;
    Image logoImage;
    RectTransform[] texts;


    // Start is called before the first frame update
    void Start()
    {
        // Expects exactly one RetryGame and one QuitScreen in the scene, each with a
        // RectTransform.
        buttons = new RectTransform[] { FindObjectOfType<RetryGame>().GetComponent<RectTransform>(), FindObjectOfType<QuitScreen>().GetComponent<RectTransform>() };

        // If several images carry the tag, the last one returned is used.
        foreach (Image img in FindObjectsOfType<Image>())
        {
            if (img.CompareTag("Logo"))
            {
                logoImage = img;
            }
        }

        logo = logoImage.GetComponent<RectTransform>();
        // Needs at least three Text objects in the scene.
        texts = new RectTransform[] { FindObjectsOfType<Text>()[0].GetComponent<RectTransform>(), FindObjectsOfType<Text>()[1].GetComponent<RectTransform>(), FindObjectsOfType<Text>()[2].GetComponent<RectTransform>() };

        foreach (RectTransform butt in buttons)
        {
            // The buttons are square; on a screen 1000 pixels wide, each side is about 231 pixels.
            butt.sizeDelta = new Vector2(0.23148148148148148148148148148167f * Screen.width, 0.23148148148148148148148148148167f * Screen.width);
        }

        // The buttons are centred at one quarter and three quarters of the width and keep their y.
        buttons[0].position = new Vector3(0.25f * Screen.width, buttons[0].position.y, 0.0f);
        buttons[1].position = new Vector3(-0.25f * Screen.width + Screen.width, buttons[1].position.y, 0.0f);


        logo.sizeDelta = new Vector2(logo.sizeDelta.x, 0.42592592592592592592592592592685f * Screen.width);
        // The logo sits 0.1875 of the screen height below the top, so at 1000 pixels high its y is
        // 812.5.
        logo.position = new Vector3(logo.position.x, -0.1875f * Screen.height + Screen.height, 0.0f);

        foreach (RectTransform txt in texts)
        {
            // Truncated to int; a width of 1000 gives font size 111.
            txt.GetComponent<Text>().fontSize = (int)(0.11111111111111111111111111111111f * Screen.width);
        }

        texts[0].sizeDelta = new Vector2(texts[0].sizeDelta.x, 0.23148148148148148148148148148167f * Screen.width);
        texts[1].sizeDelta = new Vector2(texts[1].sizeDelta.x, 0.13888888888888888888888888888889f * Screen.width);
        texts[2].sizeDelta = new Vector2(texts[2].sizeDelta.x, 0.13888888888888888888888888888889f * Screen.width);

        texts[0].position = new Vector3(texts[0].position.x, 0.091145833333333333333333333333333f * Screen.height, 0.0f);
        texts[1].position = new Vector3(texts[1].position.x, 0.30208333333333333333333333333333f * Screen.height, 0.0f);
        texts[2].position = new Vector3(texts[2].position.x, 0.2239583333333333333333333333333f * Screen.height, 0.0f);


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
