/*
 * Runs the results screen. On start it compares the last game's score, wave and time with the
 * stored records, saves any beaten record to PlayerPrefs, shows the final and record scores,
 * reports the results to the analytics manager and, for the gamejolt portal, submits the score to
 * a Game Jolt leaderboard. After a 0.75 second pause Update slides both title banners once and
 * enables the start button.
 */
using GameJolt.API;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultsScreen_Controller : MonoBehaviour {
    public Text finalScoreText;
    public Text recordScoreText;
    private float titlePauseTimer = 0.75f;
    private bool isTitleDisplayed = false;
    public GameObject titleTopBanner;
    public GameObject titleBottomBanner;
    public GameObject startButtonObject;

    // Use this for initialization
    void Start() {

        // The record is updated before the text is set, so a new record shows at once.
        if (gameSetup.gameFinalScore > gameSetup.gameRecordScore) {
            gameSetup.gameRecordScore = gameSetup.gameFinalScore;
            PlayerPrefs.SetInt("RecordScore", gameSetup.gameRecordScore);
        }

        finalScoreText.text = gameSetup.gameFinalScore.ToString("f0");
        recordScoreText.text = gameSetup.gameRecordScore.ToString("f0");

        if (gameSetup.gameFinalWave > gameSetup.gameRecordWave) {
            gameSetup.gameRecordWave = gameSetup.gameFinalWave;
            PlayerPrefs.SetInt("RecordWave", gameSetup.gameRecordWave);
        }

        if (gameSetup.gameFinalTime > gameSetup.gameRecordTime) {
            gameSetup.gameRecordTime = gameSetup.gameFinalTime;
            PlayerPrefs.SetFloat("RecordTime", gameSetup.gameRecordTime);
        }

        // Time is rounded to whole seconds, so 83.6 is reported as 84.
        GameObject.FindWithTag("AnalyticsManager").GetComponent<AnalyticsManager>().ReportGameResults(gameSetup.gameFinalScore, gameSetup.gameFinalWave, Mathf.RoundToInt(gameSetup.gameFinalTime));
        SendScoresToPortalLeaderboards();
    }

    // Update is called once per frame
    void Update() {
        if (titlePauseTimer > 0f) {
            titlePauseTimer -= Time.deltaTime;
        }

        // The flag keeps this to one run; a second toggle would slide the banners back out.
        if (titlePauseTimer <= 0f && isTitleDisplayed == false) {
            titleTopBanner.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
            titleBottomBanner.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
            startButtonObject.GetComponent<Image>().enabled = true;
            isTitleDisplayed = true;
        }
    }

    public void GoBackToTitleScreenButton() {
        SceneManager.LoadScene("TitleScene");
    }

    private void SendScoresToPortalLeaderboards() {
        if (gameSetup.targetPortal == "gamejolt") {
            // The callback only logs whether the submission succeeded.
            Scores.Add(gameSetup.gameFinalScore, gameSetup.gameFinalScore.ToString("f0"), 430400, "", (bool success) => {
                Debug.Log(string.Format("Score Add {0}.", success ? "Successful" : "Failed"));
            });
        }
    }
}
