/*
 * Register gives Host one builder per scene name, and Host runs that builder when the scene loads.
 * Each builder creates objects through the helpers at the bottom, which put an Image, Text or
 * Button on a Ui object placed by screen fraction. The builders then set the scripts' public
 * fields and button handlers directly. Creation order matters, because Host starts scripts in that
 * order and child order decides what GetComponentsInChildren returns.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes the way the engine loads them: the objects, hierarchy order and inspector
/// fields that the scripts look up. UI positions are fractions of the screen, world positions are
/// in units of the orthographic camera.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These hold the enum names in declaration order; sprite names are built from them as a color
    /// name, a space and a shape name.
    /// </summary>
    static readonly string[] colors = Enum.GetNames(typeof(ShapeColor));
    static readonly string[] shapes = Enum.GetNames(typeof(ShapeArt));
    /// <summary>
    /// Index i is paired with (ShapeArt)i and shapes[i] below, so this order and the ShapeArt order
    /// go together.
    /// </summary>
    static readonly string[] holeNames = { "RecHole", "TriHole", "CircHole", "DiamHole" };

    public static void Register()
    {
        Host.scenes["Start"] = BuildStart;
        Host.scenes["Game"] = BuildGame;
        Host.scenes["GameOver"] = BuildGameOver;
    }

    static void BuildStart()
    {
        Image logo = Picture("Logo", null, 0.5f, 0.8f, "logo");

        // With the default 1080 by 1920 screen this lands at (960, 120), near the bottom right.
        Button settingsButton = Press("SettingsButton", null, 8f / 9f, 1f / 16f, "settings");
        Settings settings = settingsButton.gameObject.AddComponent<Settings>();
        settings.mutes = new[] { Named<Sprite>("mute off"), Named<Sprite>("mute on"), Named<Sprite>("unmute off"), Named<Sprite>("unmute on") };
        settingsButton.onClick = settings.Options;
        Transform settingPanel = Picture("SettingsPanel", settingsButton.transform, 0.5f, 0.5f, "panel", false).transform;
        Label("SettingsTitle", settingPanel, 0.5f, 0.9f, "Einstellungen", false);
        Label("VolumeText", settingPanel, 0.2f, 0.7f, "Lautstärke", false);
        // The slider's own object has no Image, so its first child picture, the background, is the
        // first Image found below it.
        Slider slider = Ui("VolumeSlider", settingPanel, 0.65f, 0.7f).AddComponent<Slider>();
        slider.onValueChanged = settings.VolumeChange;
        foreach (string part in new[] { "background", "fill", "handle" })
        {
            Picture("Slider " + part, slider.transform, 0.65f, 0.7f, "slider " + part, false);
        }
        Press("MuteButton", settingPanel, 0.5f, 0.6f, "mute", false).onClick = settings.Mute;
        Press("UnmuteButton", settingPanel, 0.8f, 0.6f, "unmute", false).onClick = settings.Unmute;

        Button htpButton = Press("HowToPlayButton", null, 1f / 9f, 1f / 16f, "how to play");
        HowToPlay howToPlay = htpButton.gameObject.AddComponent<HowToPlay>();
        htpButton.onClick = howToPlay.Instructions;
        Transform htpPanel = Picture("HowToPlayPanel", htpButton.transform, 0.5f, 0.5f, "panel", false).transform;
        Picture("ExampleBoard", htpPanel, 0.3f, 0.5f, "example board", false);
        Picture("RightHole", htpPanel, 0.2f, 0.5f, "right hole", false);
        Picture("WrongHole", htpPanel, 0.8f, 0.5f, "wrong hole", false);
        string[] lines = { "Anleitung", "Tippe einen Block an", "Tippe dann das passende Loch an", "+1", "-1", "Form und Farbe müssen passen", "Vier Fehler beenden das Spiel" };
        for (int i = 0; i < lines.Length; i++)
        {
            Label("HowToPlayText" + i, htpPanel, 0.5f, 0.5f, lines[i], false);
        }

        Button start = Press("StartButton", null, 0.5f, 0.45f, "start");
        start.onClick = start.gameObject.AddComponent<StartGame>().GameStart;

        GameObject highscore = Ui("Highscore", null, 0.5f, 0.25f);
        highscore.AddComponent<HighscoreManager>();
        Label("HighscoreText", highscore.transform, 0.5f, 0.25f, "");

        ManageStartResolution layout = new GameObject("Layout").AddComponent<ManageStartResolution>();
        layout.logo = logo.GetComponent<RectTransform>();
        // These casts hold because Ui's RectTransform replaced each object's plain Transform.
        layout.settingPanel = (RectTransform)settingPanel;
        layout.htpPanel = (RectTransform)htpPanel;
    }

    static void BuildGame()
    {
        // The MainCamera tag is how Camera.main finds this camera. At z -10 its rays start 10
        // units in front of the board at z 0, which Raycast needs as a non-negative depth.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        // This object serves only as a template. It holds a SpriteRenderer and a Block carrying
        // every block sprite, and each spawner receives it to copy.
        GameObject blockPrefab = new GameObject("Block");
        blockPrefab.AddComponent<SpriteRenderer>();
        Sprite[] blockSprites = new Sprite[colors.Length * shapes.Length];
        // Shapes vary slowest: i / colors.Length picks the shape and i % colors.Length the color,
        // so index colors.Length + 1 is the second color of the second shape.
        for (int i = 0; i < blockSprites.Length; i++)
        {
            blockSprites[i] = Named<Sprite>(colors[i % colors.Length] + " " + shapes[i / colors.Length]);
        }
        blockPrefab.AddComponent<Block>().sprite = blockSprites;
        Host.Prefab(blockPrefab);

        // Row by row from the top, 1.1 units apart.
        GameObject[] spawners = new GameObject[25];
        for (int i = 0; i < spawners.Length; i++)
        {
            // The name concatenates row then column digits. For example, i = 7 gives
            // BlockSpawner12 at x (2 - 2) * 1.1 = 0 and y 3.0 - 1 * 1.1 = 1.9. The default 1 unit
            // box leaves a 0.1 unit gap between neighbours.
            spawners[i] = Solid("BlockSpawner" + i / 5 + i % 5, "BlockSpawner", (i % 5 - 2) * 1.1f, 3.0f - i / 5 * 1.1f);
            spawners[i].AddComponent<BlockSpawner>().blockPrefab = blockPrefab;
        }
        // Rectangle and circle on the left, triangle and diamond on the right, below the board.
        GameObject[] holes = new GameObject[holeNames.Length];
        for (int i = 0; i < holes.Length; i++)
        {
            // Even i goes left and odd i goes right, and i below 2 sits on the upper row at -2.9.
            // So RecHole and TriHole are upper, while CircHole and DiamHole are lower at -4.1.
            holes[i] = Solid(holeNames[i], "Hole", i % 2 == 0 ? -1.65f : 1.65f, i < 2 ? -2.9f : -4.1f);
            holes[i].AddComponent<SpriteRenderer>();
            Hole hole = holes[i].AddComponent<Hole>();
            hole.shapeArt = (ShapeArt)i;
            // ConvertAll runs the lambda at once, while i is still this hole's index; the result
            // holds one sprite per color in enum order.
            hole.sprite = Array.ConvertAll(colors, color => Named<Sprite>(color + " " + shapes[i] + " hole"));
        }

        Text score = Label("Score", null, 0.35f, 0.97f, "");
        score.gameObject.AddComponent<ScoreCounter>();
        Label("Highscore", null, 0.5f, 0.92f, "").gameObject.AddComponent<HighscoreManager>();
        Text info = Label("Info", null, 0.5f, 0.77f, " ");
        Text countdown = Label("Countdown", null, 0.5f, 0.73f, " ");
        GameObject lives = Ui("Lives", null, 0.8f, 0.97f);
        lives.AddComponent<LifeController>().info = info.gameObject;
        for (int i = 0; i < shapes.Length; i++)
        {
            // Indexing holeNames by the shape count needs ShapeArt to have at most four members;
            // the names become RecLife, TriLife and so on.
            Picture(holeNames[i].Replace("Hole", "Life"), lives.transform, 0.8f, 0.97f, shapes[i] + " life");
        }

        Button pauseButton = Press("PauseButton", null, 1f / 18f, 31f / 32f, "pause");
        PauseGame pauseGame = pauseButton.gameObject.AddComponent<PauseGame>();
        pauseButton.onClick = pauseGame.Pause;
        // The panel's buttons sit between the board and the holes, where a tap hits no collider, once
        // ManageGameResolution has set the panel's centre at 15/32 of the screen height.
        Transform pausePanel = Picture("PausePanel", pauseButton.transform, 0.5f, 15f / 32f, "pause panel", false).transform;
        // These children are made in this order so that, depth first from the pause button,
        // PauseGame's images[1] to [4] are the panel, quit, resume and banner pictures and
        // texts[0] is PauseText. Reordering them changes what Pause toggles.
        Quit(pausePanel, 0.75f, 0.285f, false);
        Press("ResumeButton", pausePanel, 0.25f, 0.285f, "resume", false).onClick = pauseGame.Pause;
        Picture("Banner", pausePanel, 0.5f, 0.8f, "banner", false);
        Label("PauseText", pausePanel, 0.5f, 0.6f, "Pause", false);

        GameObject controller = new GameObject("Controller");
        DetectClick detectClick = controller.AddComponent<DetectClick>();
        detectClick.blockSpawners = spawners;
        detectClick.holes = holes;
        controller.AddComponent<CompareShapes>();
        controller.AddComponent<DetectPossibilities>();
        DifficultyColor difficultyColor = controller.AddComponent<DifficultyColor>();
        difficultyColor.holes = holes;
        difficultyColor.points = score.gameObject;
        DifficultyTime difficultyTime = controller.AddComponent<DifficultyTime>();
        difficultyTime.text = countdown.gameObject;
        difficultyTime.info = info.gameObject;

        new GameObject("Layout").AddComponent<ManageGameResolution>().pausePanel = (RectTransform)pausePanel;

        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        // Clips are bare named objects, and AudioSource.Play prints the clip's name, so these
        // names appear in the output.
        audioManager.counter = Named<AudioClip>("counter");
        audioManager.point = Named<AudioClip>("point");
        audioManager.harder = Named<AudioClip>("harder");
        audioManager.life = Named<AudioClip>("life");
    }

    static void BuildGameOver()
    {
        new GameObject("Layout").AddComponent<ManageEndResolution>();
        Picture("Logo", null, 0.5f, 0.8f, "logo").gameObject.tag = "Logo";
        Button retry = Press("RetryButton", null, 0.25f, 0.5f, "retry");
        retry.onClick = retry.gameObject.AddComponent<RetryGame>().Retry;
        Quit(null, 0.75f, 0.5f, true);
        GameObject result = Ui("Result", null, 0.5f, 0.3f);
        result.AddComponent<HighscoreManager>();
        foreach (string name in new[] { "HighscoreText", "ScoreText", "MessageText" })
        {
            Label(name, result.transform, 0.5f, 0.3f, "");
        }
    }

    /// <summary>
    /// Each call makes a fresh blank asset that carries only the name, so two calls with the same
    /// name give distinct objects.
    /// </summary>
    static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    static GameObject Ui(string name, Transform parent, float x, float y)
    {
        GameObject ui = new GameObject(name);
        ui.AddComponent<RectTransform>();
        // The parent is set before the position, and the position is absolute screen pixels, not
        // relative. Later moves of the parent shift this object along. Screen size is read now, so
        // x 0.5, y 0.8 at 1080 by 1920 gives (540, 1536).
        ui.transform.parent = parent;
        ui.transform.position = new Vector3(x * Screen.width, y * Screen.height, 0);
        return ui;
    }

    static Image Picture(string name, Transform parent, float x, float y, string sprite, bool shown = true)
    {
        Image image = Ui(name, parent, x, y).AddComponent<Image>();
        image.sprite = Named<Sprite>(sprite);
        // A disabled Image hides the object from Show and makes Host.Tap skip the button's click.
        image.enabled = shown;
        return image;
    }

    static Text Label(string name, Transform parent, float x, float y, string text, bool shown = true)
    {
        Text label = Ui(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        label.enabled = shown;
        return label;
    }

    static Button Press(string name, Transform parent, float x, float y, string sprite, bool shown = true)
    {
        return Picture(name, parent, x, y, sprite, shown).gameObject.AddComponent<Button>();
    }

    static void Quit(Transform parent, float x, float y, bool shown)
    {
        Button quit = Press("QuitButton", parent, x, y, "quit", shown);
        quit.onClick = quit.gameObject.AddComponent<QuitScreen>().QuitScene;
    }

    /// <summary>
    /// A board object in world units that the taps' rays can hit.
    /// </summary>
    static GameObject Solid(string name, string tag, float x, float y)
    {
        GameObject solid = new GameObject(name) { tag = tag };
        // The default 1 by 1 box means a tap hits only within half a unit of the centre in x and
        // y.
        solid.AddComponent<BoxCollider>();
        solid.transform.position = new Vector3(x, y, 0);
        return solid;
    }
}
