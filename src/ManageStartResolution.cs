/*
 * Lays out the title screen for the device resolution once at start: the logo, three menu buttons,
 * the highscore text and the contents of the how-to-play and settings panels, each as a fixed
 * fraction of screen width or height. Both panels are sized first, because later placements are
 * measured from a panel's top, centre or bottom. Elements are picked by component type and by
 * their order among a panel's Image and Text children, so reordering the hierarchy moves sizes
 * onto other elements. The figures below assume a 1080 by 2160 screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageStartResolution : MonoBehaviour
{
    public RectTransform logo;
    /// <summary>
    /// Holds the settings, how-to-play and start buttons in that order; only the first two are
    /// repositioned, the third is only resized.
    /// </summary>
    private RectTransform[] buttons;
    private RectTransform highscore;
    public RectTransform htpPanel;
    private RectTransform[] htpImages;
    private RectTransform[] htpTexts;
    public RectTransform settingPanel;
    private RectTransform[] settingImages;
    private RectTransform[] settingTexts;
    private RectTransform slider;
    // Start is called before the first frame update
    void Start()
    {
        // The first two take the first Image under their component's object; the start button uses
        // the Image on its own object.
        buttons = new RectTransform[] { FindObjectOfType<Settings>().GetComponentInChildren<Image>().GetComponent<RectTransform>(),
                                        FindObjectOfType<HowToPlay>().GetComponentInChildren<Image>().GetComponent<RectTransform>(),
                                        FindObjectOfType<StartGame>().gameObject.GetComponent<Image>().GetComponent<RectTransform>() };
        highscore = FindObjectOfType<HighscoreManager>().GetComponentInChildren<Text>().GetComponent<RectTransform>();
        htpImages = new RectTransform[] { htpPanel.GetComponentsInChildren<Image>()[1].GetComponent<RectTransform>(),
                                          htpPanel.GetComponentsInChildren<Image>()[2].GetComponent<RectTransform>(),
                                          htpPanel.GetComponentsInChildren<Image>()[3].GetComponent<RectTransform>()};
        htpTexts = new RectTransform[] { htpPanel.GetComponentsInChildren<Text>()[0].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[1].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[2].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[3].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[4].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[5].GetComponent<RectTransform>(),
                                         htpPanel.GetComponentsInChildren<Text>()[6].GetComponent<RectTransform>()};        
        // Only Images 4 and 5 of the settings panel are laid out. The slider is whichever active
        // Slider FindObjectOfType returns.
        settingImages = new RectTransform[] { settingPanel.GetComponentsInChildren<Image>()[4].GetComponent<RectTransform>(),
                                              settingPanel.GetComponentsInChildren<Image>()[5].GetComponent<RectTransform>()};
        settingTexts = new RectTransform[] { settingPanel.GetComponentsInChildren<Text>()[0].GetComponent<RectTransform>(),
                                             settingPanel.GetComponentsInChildren<Text>()[1].GetComponent<RectTransform>()};
        slider = FindObjectOfType<Slider>().GetComponent<RectTransform>();


        //change size of settingsPanel
        settingPanel.sizeDelta = new Vector2(settingPanel.sizeDelta.x, (63 / 72f) * Screen.height);
        // Both panels are 7/8 of the screen tall with their top pinned to the screen top: 1890
        // tall, centre y = 945 + 270 = 1215, under centred pivots.
        settingPanel.position = new Vector3(settingPanel.position.x, settingPanel.sizeDelta.y / 2 + Screen.height - settingPanel.sizeDelta.y, 0);
        //change size of htpPanel
        htpPanel.sizeDelta = new Vector2(htpPanel.sizeDelta.x, (63f / 72f) * Screen.height);
        htpPanel.position = new Vector3(htpPanel.position.x, htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);

        //change size of logo
        logo.sizeDelta = new Vector2(Screen.width, (int)((137f / 216f) * Screen.width));
        // Full width, 685 tall, centre at y 1710.
        logo.position = new Vector3(logo.position.x, -(5f / 24f) * Screen.height + Screen.height, 0);

        //change size of buttons
        buttons[0].sizeDelta = new Vector2((5f / 27f) * Screen.width, (5f / 27f) * Screen.width);
        // The settings and how-to-play buttons are 200 pixels square; the start button is 250.
        buttons[1].sizeDelta = new Vector2((5f / 27f) * Screen.width, (5f / 27f) * Screen.width);
        buttons[2].sizeDelta = new Vector2((25f / 108f) * Screen.width, (25f / 108f) * Screen.width);
        // The two small buttons mirror each other 120 pixels in from the bottom corners, at x 960
        // and 120, y 120.
        buttons[0].position = new Vector3(-(3f / 27f) * Screen.width + Screen.width, (3f / 27f) * Screen.width, 0);
        buttons[1].position = new Vector3((3f / 27f) * Screen.width, (3f / 27f) * Screen.width, 0);

        //change size of highscore
        highscore.GetComponent<Text>().fontSize = (int)((3f / 27f) * Screen.width);
        // Font 120, box 150 tall, centre at y 562.5.
        highscore.sizeDelta = new Vector2(highscore.sizeDelta.x, (5f / 36f) * Screen.width);
        highscore.position = new Vector3(highscore.position.x, (25f / 96f) * Screen.height, 0);

        //change size of htpPanelImages
        htpImages[0].sizeDelta = new Vector2((13f / 27f) * Screen.width, (41f / 54f) * Screen.width);
        // Image 0 becomes 520 by 820 and keeps its position; images 1 and 2 become 220 by 175.
        htpImages[1].sizeDelta = new Vector2((11f / 54f) * Screen.width, (7f / 43.2f) * Screen.width);
        htpImages[2].sizeDelta = new Vector2((11f / 54f) * Screen.width, (7f / 43.2f) * Screen.width);

        // The shared term, panel height / 2 + screen height − panel height, is the panel's centre
        // y, so these offsets are fractions of the panel height from its centre. Image 1 sits at x
        // 240 slightly below the centre, and image 2 at x 805 a fourteenth of the panel above it.
        htpImages[1].position = new Vector3((6f / 27f) * Screen.width, -(3f / 112f) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);
        htpImages[2].position = new Vector3(-(55f / 216f) * Screen.width + Screen.width, (1f / 14f) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);

        //change size of htpPanelTexts
        htpTexts[0].GetComponent<Text>().fontSize = (int)((1f / 12f) * Screen.width);
        // The int cast drops fractions: the title gets 90, texts 3 and 4 get 100, and the rest get
        // 40.
        htpTexts[1].GetComponent<Text>().fontSize = (int)((1f / 27f) * Screen.width);
        htpTexts[2].GetComponent<Text>().fontSize = (int)((1f / 27f) * Screen.width);
        htpTexts[3].GetComponent<Text>().fontSize = (int)((1f / 10.8f) * Screen.width);
        htpTexts[4].GetComponent<Text>().fontSize = (int)((1f / 10.8f) * Screen.width);
        htpTexts[5].GetComponent<Text>().fontSize = (int)((1f / 27f) * Screen.width);
        htpTexts[6].GetComponent<Text>().fontSize = (int)((1f / 27f) * Screen.width);

        // Texts 5 and 6 copy text 0's width, which this line leaves unchanged.
        htpTexts[0].sizeDelta = new Vector2(htpTexts[0].sizeDelta.x, (5f / 54) * Screen.width);
        // Texts 1 and 2 become 305 by 260, and texts 3 and 4 become 135 by 110.
        htpTexts[1].sizeDelta = new Vector2((61f / 216f) * Screen.width, (13f / 54) * Screen.width);
        htpTexts[2].sizeDelta = new Vector2((61f / 216f) * Screen.width, (13f / 54) * Screen.width);
        htpTexts[3].sizeDelta = new Vector2((3f / 24) * Screen.width, (11f / 108) * Screen.width);
        htpTexts[4].sizeDelta = new Vector2((3f / 24) * Screen.width, (11f / 108) * Screen.width);
        htpTexts[5].sizeDelta = new Vector2(htpTexts[0].sizeDelta.x, (25f / 108) * Screen.width);
        htpTexts[6].sizeDelta = new Vector2(htpTexts[0].sizeDelta.x, (13f / 108) * Screen.width);

        // Texts 0 and 5 are measured down from the screen top, which is also the panel top. Text 6
        // is measured up from the panel bottom, and the rest from the panel centre.
        htpTexts[0].position = new Vector3(htpTexts[0].position.x, -(5f/168f) * htpPanel.sizeDelta.y + Screen.height, 0);
        // x 152.5 is half of text 1's 305 width, so its left edge meets the screen edge under a
        // centred pivot; text 2 sits at x 930.
        htpTexts[1].position = new Vector3((61f / 432f) * Screen.width, (3f / 56f) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);
        htpTexts[2].position = new Vector3(-(5f / 36) * Screen.width + Screen.width, -(3f / 112) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);
        htpTexts[3].position = new Vector3((7f / 54) * Screen.width, (55f / 336) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);
        htpTexts[4].position = new Vector3(-(2f / 27) * Screen.width + Screen.width, (31f / 336) * htpPanel.sizeDelta.y + htpPanel.sizeDelta.y / 2 + Screen.height - htpPanel.sizeDelta.y, 0);
        htpTexts[5].position = new Vector3(htpTexts[5].position.x, -(23f / 168) * htpPanel.sizeDelta.y + Screen.height, 0);
        htpTexts[6].position = new Vector3(htpTexts[6].position.x, (19f / 168) * htpPanel.sizeDelta.y + Screen.height - htpPanel.sizeDelta.y, 0);

        //change size of settingPanelImages
        settingImages[0].sizeDelta = new Vector2((5f / 36) * Screen.width, (5f / 36) * Screen.width);
        // Both are 150-pixel squares at x 535 and 885, each 562.5 pixels below the top on the 1890
        // panel.
        settingImages[1].sizeDelta = new Vector2((5f / 36) * Screen.width, (5f / 36) * Screen.width);
        settingImages[0].position = new Vector3((107f / 216f) * Screen.width, -(25f/84f) * settingPanel.sizeDelta.y + Screen.height, 0);
        settingImages[1].position = new Vector3((59f / 72) * Screen.width, -(25f / 84f) * settingPanel.sizeDelta.y + Screen.height, 0);
        //change size of settingPanelText
        settingTexts[0].GetComponent<Text>().fontSize = (int)((1f/12f) * Screen.width);
        // The title gets font 90 and the label gets 50.
        settingTexts[1].GetComponent<Text>().fontSize = (int)((5f/108f) * Screen.width);

        // The title takes htpTexts[0]'s width, so the how-to-play texts must be gathered before
        // this line.
        settingTexts[0].sizeDelta = new Vector2(htpTexts[0].sizeDelta.x, (5f/54) * Screen.width);
        // The label is 340 by 55 and centred at x 190.
        settingTexts[1].sizeDelta = new Vector2((17f/54f) * Screen.width, (11f/216f) * Screen.width);
        settingTexts[0].position = new Vector3(settingTexts[0].position.x, -(5f / 168f) * settingPanel.sizeDelta.y + Screen.height, 0);
        settingTexts[1].position = new Vector3((19f/108f) * Screen.width, -(37f/168f) * settingPanel.sizeDelta.y + Screen.height, 0);

        //change size of slider
        slider.sizeDelta = new Vector2((35f/54f) * Screen.width, (11f/216f) * Screen.width);
        // The slider is 700 by 55 and centred at x 710 on the label's row. Its left edge at 360
        // meets the label's right edge at 360 under centred pivots.
        slider.position = new Vector3((71f/108f) * Screen.width, -(37f/168f) * settingPanel.sizeDelta.y + Screen.height, 0);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
