/*
 * Shows the stored record score, then after one second slides both title banners in and enables
 * the start button. The button handlers load the game scene or reload the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScreen_Controller : MonoBehaviour {
    public GameObject titleTopBanner;
    public GameObject titleBottomBanner;
    public GameObject startButtonObject;
    private float titlePauseTimer = 1f;
    private bool isTitleDisplayed = false;
    public Text recordScoreText;

    // Use this for initialization
    void Start() {
        // Concatenating with a string turns the integer into its text.
        recordScoreText.text = "" + gameSetup.gameRecordScore;
    }

    // Update is called once per frame
    void Update() {

        if (titlePauseTimer > 0f) {
            titlePauseTimer -= Time.deltaTime;
        }

        // The flag makes this run once, because a second toggle would slide the banners back out.
        if (titlePauseTimer <= 0f && isTitleDisplayed == false) {
            titleTopBanner.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
            titleBottomBanner.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
            startButtonObject.GetComponent<Image>().enabled = true;
            isTitleDisplayed = true;
        }
    }

    public void StartGameButton() {
        SceneManager.LoadScene("GameScene");
    }

    public void ReloadTitleScreen() {
        SceneManager.LoadScene("TitleScene");
    }
}
