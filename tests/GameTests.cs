/*
 * Plays the game scene through taps and simulated time and checks its rules. Matching a block to a
 * hole of the same shape and colour scores and replaces the block, while a wrong pair or an idle
 * countdown hides one life icon. Hole colours change on a timer, and reaching 25 points shortens
 * both timers. Pause, the scores stored when the game ends and the board's layout on taller
 * screens are checked too.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Holes are compared in the order FindObjectsOfType returns them, so a change in any one hole
    /// counts as new colours.
    /// </summary>
    static ShapeColor[] Colours() => Object.FindObjectsOfType<Hole>().Select(hole => hole.shapeColor).ToArray();

    /// <summary>
    /// Steps one frame at a time until any hole colour differs and returns the game time that
    /// passed; it gives up after 2000 frames rather than looping forever.
    /// </summary>
    static float SecondsToNewColours()
    {
        ShapeColor[] colours = Colours();
        int frames = 0;
        while (Colours().SequenceEqual(colours) && frames < 2000)
        {
            Host.Frame();
            frames++;
        }
        return frames * Host.frameTime;
    }

    [Fact]
    public void EveryPieceShowsItsShapeAndColourAndOneBlockAlwaysFits()
    {
        Load("Game");
        // Even moves match and odd ones miss, so the board is checked after both a scored point
        // and a lost life.
        for (int move = 0; move < 6; move++)
        {
            Block[] blocks = Object.FindObjectsOfType<Block>();
            Assert.Equal(25, blocks.Length);
            foreach (Block block in blocks)
            {
                Assert.Equal(block.shapeColor + " " + block.shapeArt, block.GetComponent<SpriteRenderer>().sprite.name);
            }
            foreach (Hole hole in Object.FindObjectsOfType<Hole>())
            {
                Assert.Equal(hole.shapeColor + " " + hole.shapeArt + " hole", hole.GetComponent<SpriteRenderer>().sprite.name);
            }
            // After every move, at least one spawner's block must fit some hole.
            Assert.NotNull(Pair(true).block);
            Move(move % 2 == 0);
        }
    }

    [Fact]
    public void TheCheckAfterAPointSeesTheNewBlock()
    {
        Load("Game");
        BlockSpawner spawner = Object.FindObjectOfType<BlockSpawner>();
        Block prefab = spawner.blockPrefab.GetComponent<Block>();
        Hole target = Object.FindObjectsOfType<Hole>().First(hole => hole.shapeArt != prefab.shapeArt);
        // Only the scored pair fits, and a block with the prefab's shape and colour would fit too.
        foreach (Hole hole in Object.FindObjectsOfType<Hole>())
        {
            hole.shapeColor = prefab.shapeColor;
        }
        // After these loops every hole has the prefab's colour and every block the prefab's shape
        // with the next colour, so no block fits any hole.
        foreach (Block block in Object.FindObjectsOfType<Block>())
        {
            block.shapeArt = prefab.shapeArt;
            block.shapeColor = prefab.shapeColor + 1;
        }
        // Only this spawner's block is then given the target's shape and colour, making it the
        // single fitting pair.
        spawner.block.GetComponent<Block>().shapeArt = target.shapeArt;
        spawner.block.GetComponent<Block>().shapeColor = target.shapeColor;
        Host.Tap(spawner.name);
        Host.Tap(target.name);
        // One frame after the point the check must already find a fit, which the blocks left
        // untouched cannot supply.
        Host.Frame();
        Assert.Equal(1, Score);
        Assert.NotNull(Pair(true).block);
    }

    [Fact]
    public void AMatchScoresReplacesTheBlockAndRestartsTheMoveTimer()
    {
        Load("Game");
        // Without a restart, 30 plus 15 seconds would pass the moment the idle countdown costs a
        // life, about 40.6 seconds after loading.
        Host.Wait(30);
        (string spawner, string hole) = Pair(true);
        GameObject old = Host.Find(spawner).GetComponent<BlockSpawner>().block;
        string heard = Heard(() => { Host.Tap(spawner); Host.Tap(hole); });
        Assert.Equal("Score:1", TextOf("Score"));
        Assert.Contains("sound: point", heard);
        Assert.NotSame(old, Host.Find(spawner).GetComponent<BlockSpawner>().block);
        Host.Wait(15);
        Assert.Equal(4, Lives);
        Assert.Equal(" ", TextOf("Countdown"));
    }

    [Fact]
    public void AWrongPairCostsALifeInIconOrder()
    {
        Load("Game");
        Assert.Contains("sound: life", Heard(() => Move(false)));
        Assert.Equal("Leben verloren", TextOf("Info"));
        // DiamLife goes out first, then CircLife, while TriLife and RecLife stay shown.
        Assert.False(Shown("DiamLife"));
        Move(false);
        Assert.False(Shown("CircLife"));
        Assert.True(Shown("TriLife") && Shown("RecLife"));
        Host.Wait(1);
        Assert.Equal(" ", TextOf("Info"));
    }

    [Fact]
    public void AHoleTappedFirstIsIgnoredAndASecondBlockReplacesTheFirst()
    {
        Load("Game");
        (string match, string hole) = Pair(true);
        // A block that does not fit the chosen hole, to show that a hole tapped first selects
        // nothing.
        string wrong = Pair(false, hole).block;
        Host.Tap(hole);
        Host.Tap(wrong);
        Assert.Equal(4, Lives);
        // A second block tap replaces the first selection, so only the matching block meets the
        // hole.
        Host.Tap(match);
        Host.Tap(hole);
        Assert.Equal(4, Lives);
        Assert.Equal(1, Score);
    }

    [Fact]
    public void HoleColoursChangeByThemselvesAfterTwentySeconds()
    {
        Load("Game");
        Assert.InRange(SecondsToNewColours(), 19.9f, 20.3f);
    }

    [Fact]
    public void WithNoMoveTheCountdownRunsAndCostsALife()
    {
        Load("Game");
        // With Load's 0.1 seconds, 37.6 have passed: the countdown shows 3, two seconds later 1,
        // and one more second takes a life and blanks it.
        Assert.Contains("sound: counter", Heard(() => Host.Wait(37.5f)));
        Assert.Equal("3", TextOf("Countdown"));
        Host.Wait(2);
        Assert.Equal("1", TextOf("Countdown"));
        Assert.Equal(4, Lives);
        Host.Wait(1);
        Assert.Equal(3, Lives);
        Assert.Equal(" ", TextOf("Countdown"));
    }

    [Fact]
    public void At25PointsTheGameGetsHarderAndBothTimersStepDown()
    {
        Load("Game");
        Assert.Contains("sound: harder", Heard(() => ScoreTo(25)));
        Assert.Equal("Schwierigkeit steigt", TextOf("Info"));
        // The point that made it harder restarted the old timer; the next move gets the new one.
        Move(false);
        int lives = Lives;
        // After the wrong move, 29 seconds pass with no loss but 30.5 seconds cost a life, so the
        // new idle limit lies between them.
        Host.Wait(29);
        Assert.Equal(lives, Lives);
        Host.Wait(1.5f);
        Assert.Equal(lives - 1, Lives);
        // The first call only lines up with a colour change, so the second measures one whole
        // period, now about 15 seconds.
        SecondsToNewColours();
        Assert.InRange(SecondsToNewColours(), 14.9f, 15.3f);
    }

    [Fact]
    public void PauseFreezesTheBoardAndTimersUntilResumedAndItsQuitLeaves()
    {
        Load("Game");
        ShapeColor[] colours = Colours();
        Host.Tap("PauseButton");
        Assert.True(Shown("PausePanel") && Shown("ResumeButton") && Shown("PauseText"));
        Move(true);
        Host.Wait(45);
        Assert.Equal(0, Score);
        Assert.Equal(4, Lives);
        Assert.Equal(colours, Colours());
        // A second tap on the pause button also resumes, hiding the panel and its quit button.
        Host.Tap("PauseButton");
        Assert.False(Shown("PausePanel") || Shown("QuitButton"));
        Move(true);
        Assert.Equal(1, Score);
        Host.Tap("PauseButton");
        Host.Wait(0.2f);
        Host.Tap("ResumeButton");
        Move(true);
        Assert.Equal(2, Score);
        // A pause shorter than one tick leaves one tick chain running in each timer.
        Host.Tap("PauseButton");
        Host.Tap("ResumeButton");
        Host.Wait(25);
        Assert.Equal(4, Lives);
        SecondsToNewColours();
        Assert.InRange(SecondsToNewColours(), 19.9f, 20.3f);
        Host.Tap("PauseButton");
        Host.Tap("QuitButton");
        Assert.Equal("Start", Scene);
    }

    [Fact]
    public void PauseDuringTheCountdownHoldsItAndResumeGoesOn()
    {
        Load("Game");
        Host.Wait(37.5f);
        Host.Tap("PauseButton");
        Host.Wait(5);
        // The 3 holds through five paused seconds, and resuming moves it on to 2 at once.
        Assert.Equal("3", TextOf("Countdown"));
        Host.Tap("ResumeButton");
        Assert.Equal("2", TextOf("Countdown"));
        Host.Wait(2.1f);
        Assert.Equal(3, Lives);
        Host.Wait(37.5f);
        Host.Tap("PauseButton");
        Host.Tap("ResumeButton");
        // A pause and resume with no time between them leaves this countdown running, so it shows
        // 1 after 1.5 more seconds.
        Host.Wait(1.5f);
        Assert.Equal("1", TextOf("Countdown"));
    }

    [Fact]
    public void TheFourthLostLifeStoresTheScoreAndTheBeatenHighscore()
    {
        // A stored record of 1 is shown during play and beaten by 2 points; losing the game stores
        // both the score and the new record.
        PlayerPrefs.SetInt("Highscore", 1);
        Load("Game");
        Assert.Equal("Highscore: 1", TextOf("Highscore"));
        ScoreTo(2);
        LoseAllLives();
        Assert.Equal("GameOver", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Highscore"));
    }

    /// <summary>
    /// At a height of 1920 the columns keep their base places; taller screens move the outer
    /// columns in twice as far as the inner ones, and at 2340 the holes move in by 0.4 as well.
    /// </summary>
    [Theory]
    [InlineData(1920, 0f, 0f, 0f)]
    [InlineData(2100, 0.25f, 0.125f, 0f)]
    [InlineData(2340, 0.5f, 0.25f, 0.4f)]
    public void TallerScreensCloseTheColumnsIn(int height, float outer, float inner, float holes)
    {
        Load("Game", 1080, height);
        Assert.Equal(-2.2f + outer, Place("BlockSpawner40").position.x, 3);
        Assert.Equal(-1.1f + inner, Place("BlockSpawner41").position.x, 3);
        Assert.Equal(0f, Place("BlockSpawner42").position.x, 3);
        Assert.Equal(2.2f - outer, Place("BlockSpawner04").position.x, 3);
        Assert.Equal(-1.65f + holes, Place("CircHole").position.x, 3);
        Assert.Equal(1.65f - holes, Place("TriHole").position.x, 3);
        Assert.Equal(height - 60, Place("PauseButton").position.y, 2);
        Assert.Equal(100, ((RectTransform)Place("DiamLife")).sizeDelta.x, 2);
    }
}
