/*
 * Checks the title and results screens and a whole play-through by scene name, UI text and printed
 * lines. The shared gameSetup fields carry the record and final results between scenes, so tests
 * set them directly and restore what later tests depend on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameTest
{
    [Fact]
    public void TitleShowsTheSavedRecordAndStartsOnlyOnceItsButtonShows()
    {
        // Saved before the load so that the title reads 420 when its objects start.
        PlayerPrefs.SetInt("RecordScore", 420);
        Load("TitleScene");
        Find<Text>("TitleText").color = new Color(0.6f, 0.6f, 0.8f, 0.5f);
        Engine.RunFrame();
        Assert.Equal("420", Find<Text>("RecordScoreText").text);
        Assert.Equal(0.5f, Find<Text>("TitleText").color.a);

        // Pressed at once, the start button does nothing; after 1 s it loads the game.
        Commands.Execute("press StartButton");
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);

        Commands.Execute("wait 1");
        Commands.Execute("press StartButton");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ResultsRaiseTheRecordReportTheGameAndGoBackToTheTitle()
    {
        Load("ResultsScene");
        // Cleared after the load so that only this run's printed lines are checked; the fields are
        // set before the objects start on the next frame.
        output.GetStringBuilder().Clear();
        gameSetup.gameRecordScore = 100;
        gameSetup.gameFinalScore = 250;
        gameSetup.gameFinalWave = 3;
        gameSetup.gameFinalTime = 61.4f;
        Engine.RunFrame();
        // 250 beats 100 and becomes the record, and the time 61.4 is printed as 61.
        Assert.Equal(250, gameSetup.gameRecordScore);
        Assert.Contains("analytics: gameResults score=250 wave=3 time=61", output.ToString());
        Assert.Contains("leaderboard: table 430400 score 250 (", output.ToString());

        Vector3 centre = Find<simpleSpawnInCircle>("ResultsScreen_Controller").centreOfCirclePosition;
        // Each chunk's starting distance from the circle centre is kept; after 0.7 s, all eight
        // must be more than 1 further out.
        var chunks = SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == "PlanetChunk(Clone)")
            .Select(o => (o.transform, Vector3.Distance(o.transform.position, centre))).ToArray();
        Engine.RunSeconds(0.7f);
        Assert.Equal(8, chunks.Length);
        Assert.All(chunks, c => Assert.True(Vector3.Distance(c.Item1.position, centre) > c.Item2 + 1));

        Commands.Execute("press BackButton");
        Assert.Equal("ResultsScene", SceneManager.GetActiveScene().name);
        Commands.Execute("wait 0.06");
        Commands.Execute("press BackButton");
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        // The title still shows 250 after the field is zeroed, so the raised record was saved.
        gameSetup.gameRecordScore = 0;
        Engine.RunFrame();
        Assert.Equal("250", Find<Text>("RecordScoreText").text);

        try
        {
            // With the portal set to none, the results report analytics but post no leaderboard
            // line. Three analytics pieces mean two lines, and two leaderboard pieces mean one
            // line. The finally block restores gamejolt for later tests.
            gameSetup.targetPortal = "none";
            Load("ResultsScene");
            Engine.RunFrame();
        }
        finally
        {
            gameSetup.targetPortal = "gamejolt";
        }
        Assert.Equal(3, output.ToString().Split("analytics:").Length);
        Assert.Equal(2, output.ToString().Split("leaderboard:").Length);
    }

    [Fact]
    public void PlayerGoesFromTitleThroughAGameAndItsResultsBackToTheTitle()
    {
        Load("TitleScene");
        Commands.Execute("wait 1.1");
        Commands.Execute("press StartButton");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Commands.Execute("wait 60");
        Assert.Equal("ResultsScene", SceneManager.GetActiveScene().name);
        Commands.Execute("press BackButton");
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
    }
}
