/*
 * Drives a game to its end through the shared Play helpers and checks the game-over screen: the
 * score and highscore it shows, the message chosen by comparing the score with the stored record,
 * the retry and quit buttons, and where its parts sit for a given screen size.
 */
using System;
using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
    /// <summary>
    /// A score above the record, equal to it or below it picks each message; the highscore shown is
    /// the larger of the two, so a record of 2 with 1 point shows Highscore: 2.
    /// </summary>
    [Theory]
    [InlineData(0, 1, "Neuer Highscore!")]
    [InlineData(1, 1, "Das war knapp!")]
    [InlineData(2, 1, " ")]
    public void TheResultJudgesTheScoreAgainstTheRecord(int record, int points, string message)
    {
        PlayerPrefs.SetInt("Highscore", record);
        Load("Game");
        ScoreTo(points);
        LoseAllLives();
        Assert.Equal("Highscore: " + Math.Max(record, points), TextOf("HighscoreText"));
        Assert.Equal("Score: " + points, TextOf("ScoreText"));
        Assert.Equal(message, TextOf("MessageText"));
    }

    [Fact]
    public void RetryStartsAFreshGameAndQuitShowsTheNewHighscore()
    {
        Load("Game");
        ScoreTo(1);
        LoseAllLives();
        Host.Tap("RetryButton");
        Assert.Equal("Score:0", TextOf("Score"));
        Assert.Equal(4, Lives);
        // The second game ends with 0 points, so the highscore of 1 seen after quitting is the one
        // stored by the first game.
        LoseAllLives();
        Host.Tap("QuitButton");
        Assert.Equal("Highscore: 1", TextOf("HighscoreText"));
    }

    [Fact]
    public void TheGameOverScreenIsLaidOutFromTheScreenSize()
    {
        Load("GameOver", 720, 1280);
        Assert.Equal(180, Place("RetryButton").position.x, 2);
        Assert.Equal(540, Place("QuitButton").position.x, 2);
        Assert.Equal(166.67, ((RectTransform)Place("QuitButton")).sizeDelta.y, 2);
        Assert.Equal(1040, Place("Logo").position.y, 2);
        Assert.Equal(116.67, Place("HighscoreText").position.y, 2);
        Assert.Equal(386.67, Place("ScoreText").position.y, 2);
    }
}
