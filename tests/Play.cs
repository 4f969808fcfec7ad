using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through the host part: taps on named objects and game time passing.
/// Each test starts with cleared PlayerPrefs.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    protected static void Load(string scene, int width = 1080, int height = 1920)
    {
        Host.Resize(width, height);
        SceneManager.LoadScene(scene);
        // Long enough for the game's first check of the board.
        Host.Wait(0.1f);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static Transform Place(string name) => Host.Find(name).transform;

    protected static string TextOf(string name) => Host.Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => Host.Find(name).GetComponent<Graphic>().enabled;

    protected static int Lives => UnityEngine.Object.FindObjectOfType<LifeController>().GetComponentsInChildren<Image>().Count(image => image.enabled);

    protected static int Score => UnityEngine.Object.FindObjectOfType<ScoreCounter>().getScore();

    /// <summary>
    /// A spawner and a hole (that one, if named) whose block and colour match, or do not.
    /// </summary>
    protected static (string block, string hole) Pair(bool match, string onlyHole = null)
    {
        DetectClick board = UnityEngine.Object.FindObjectOfType<DetectClick>();
        foreach (GameObject hole in board.holes.Where(hole => onlyHole == null || hole.name == onlyHole))
        {
            foreach (GameObject spawner in board.blockSpawners)
            {
                Block block = spawner.GetComponent<BlockSpawner>().block.GetComponent<Block>();
                Hole target = hole.GetComponent<Hole>();
                if ((block.shapeArt == target.shapeArt && block.shapeColor == target.shapeColor) == match)
                {
                    return (spawner.name, hole.name);
                }
            }
        }
        return (null, null);
    }

    /// <summary>
    /// Taps a block and a hole, then lets the game recheck the board.
    /// </summary>
    protected static void Move(bool match)
    {
        (string block, string hole) = Pair(match);
        Host.Tap(block);
        Host.Tap(hole);
        Host.Wait(0.6f);
    }

    protected static void ScoreTo(int points)
    {
        while (Score < points)
        {
            Move(true);
        }
    }

    protected static void LoseAllLives()
    {
        while (Scene == "Game")
        {
            Move(false);
        }
    }

    /// <summary>
    /// What the sounds played during the call print.
    /// </summary>
    protected static string Heard(Action play)
    {
        TextWriter screen = Console.Out;
        StringWriter heard = new StringWriter();
        Console.SetOut(heard);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(screen);
        }
        return heard.ToString();
    }
}
