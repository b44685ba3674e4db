using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameTest
{
    [Fact]
    public void TitleShowsTheSavedRecordAndStartsOnlyOnceItsButtonShows()
    {
        PlayerPrefs.SetInt("RecordScore", 420);
        Load("TitleScene");
        Engine.RunFrame();
        Assert.Equal("420", Find<Text>("RecordScoreText").text);

        Commands.Execute("press StartButton");
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);

        Commands.Execute("wait 1");
        Commands.Execute("press StartButton");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }
}
