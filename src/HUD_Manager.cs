/*
 * Drives the gameplay HUD: it shakes and optionally flickers the top and bottom border panels
 * after a negative event, shows a timed friendly-fire text, fades ammo icons to match shots left,
 * spawns floating score labels on the canvas and sets the wave text. Both borders need
 * UI_Panel_Position_Toggle, whose onScreenPosition is the shake centre and whose own sliding
 * pauses while isHUDshaking is true. NegativeUIResponse and TriggerFriendlyFireNotification only
 * set flags and timers; Update does the per-frame work and resets the state when each timer runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD_Manager : MonoBehaviour
{
    //This object stores UI relating to gameplay
    GameObject[] ammoUIArray;
    GameObject gameplayManagerObject;
    public GameObject waveNotificationObject;

    // Screen Shake Variables
    public GameObject topBorderObject;
    public GameObject bottomBorderObject;
    public bool isHUDshaking;
    public AnimationCurve hudShakeAnimationCurve;
    public float hudShakeTimer;
    private float hudShakeTimerModifier;
    private float hudShakeScale;
    private Color initialColour;
    public Color negativeColour;
    private float hudShakeMagnitude;
    private bool hudCyclingColours;

    //Floating behind Score pop-up
    public GameObject risingScorePrefab;

    //Friendly fire notification
    public GameObject friendlyFireTextObject;
    private bool friendlyFireNotificationActive = false;
    private float friendlyFireTimer;
    public float friendlyFireTimerReset;



    // Use this for initialization
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        friendlyFireTimer = friendlyFireTimerReset;

        ammoUIArray = GameObject.FindGameObjectsWithTag("ammoUI");
        // Read before any shake so it can be restored when a shake ends.
        initialColour = topBorderObject.GetComponent<Image>().color;
        // Each toggle flips the border's slide state, sending it towards its on-screen position.
        topBorderObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomBorderObject.GetComponent<UI_Panel_Position_Toggle>().SlideInOutToggle();
    }

    // Update is called once per frame
    void Update()
    {

        if (isHUDshaking) {
            if (hudShakeTimer > 0) {
                // The timer runs from 1 down to 0 and is divided by shakeAmount, so shakeAmount is
                // the shake's length in seconds; with 0.5 it falls twice as fast and the shake
                // lasts half a second.
                hudShakeTimer -= Time.deltaTime / hudShakeTimerModifier;
                // The curve is read from time 1 back to 0, so its right-hand end sets the start of
                // the shake.
                hudShakeScale = hudShakeAnimationCurve.Evaluate(hudShakeTimer) * hudShakeMagnitude;

                // Each axis gets a uniform offset within plus or minus the scale, and the same
                // offset goes to both borders so they move together.
                float staggerX = Random.Range(-1f, 1f) * hudShakeScale; //in unit distance
                float staggerY = Random.Range(-1f, 1f) * hudShakeScale; //in unit distance

                Vector3 randomHUD_Addition = new Vector3(staggerX, staggerY, 0f);
                topBorderObject.GetComponent<RectTransform>().localPosition = topBorderObject.GetComponent<UI_Panel_Position_Toggle>().onScreenPosition + randomHUD_Addition;
                bottomBorderObject.GetComponent<RectTransform>().localPosition = bottomBorderObject.GetComponent<UI_Panel_Position_Toggle>().onScreenPosition + randomHUD_Addition;

                if(hudCyclingColours == true) {
                    // One random value is added to red, green and blue, so the flicker only
                    // brightens or darkens negativeColour by up to 0.1 per channel.
                    float random = Random.Range(-0.1f, 0.1f);
                    topBorderObject.GetComponent<Image>().color = (negativeColour) + new Color(random,random,random);
                    bottomBorderObject.GetComponent<Image>().color = (negativeColour) + new Color(random, random, random);
                }
            }

            // A separate check rather than an else, so the frame on which the timer crosses zero
            // also snaps the borders back and restores their colour.
            if (hudShakeTimer <= 0) {
                topBorderObject.GetComponent<RectTransform>().localPosition = topBorderObject.GetComponent<UI_Panel_Position_Toggle>().onScreenPosition;
                bottomBorderObject.GetComponent<RectTransform>().localPosition = bottomBorderObject.GetComponent<UI_Panel_Position_Toggle>().onScreenPosition;
                topBorderObject.GetComponent<Image>().color = initialColour;
                bottomBorderObject.GetComponent<Image>().color = initialColour;
                hudShakeTimer = 1f;
                isHUDshaking = false;
            }
        }

        // Re-triggering while the text is showing only sets the flag again, so it does not extend
        // the display time.
        if(friendlyFireNotificationActive == true) {
            if (friendlyFireTimer > 0) {
                friendlyFireTextObject.GetComponent<Text>().enabled = true;
                friendlyFireTimer -= Time.deltaTime;
            }

            if(friendlyFireTimer <= 0f) {
                friendlyFireTextObject.GetComponent<Text>().enabled = false;
                friendlyFireTimer = friendlyFireTimerReset;
                friendlyFireNotificationActive = false;
            }
        }
    }

    /// <summary>
    /// Icons whose ID is above the shots left fade and the rest recover; with 3 shots and IDs 1 to
    /// 5, icons 4 and 5 fade and 1 to 3 show. The two tests are complementary, so every icon gets
    /// exactly one call.
    /// </summary>
    public void RefreshAmmo_UI(int shotsRemaining)
    {
        for (int ammoUIElementID = 0; ammoUIElementID < ammoUIArray.Length; ammoUIElementID++) {
            if (shotsRemaining < ammoUIArray[ammoUIElementID].GetComponent<Ammo_UI_Behaviour>().ammoUI_ID) {
                ammoUIArray[ammoUIElementID].GetComponent<Ammo_UI_Behaviour>().FadeAmmoUI();
            }
            if (shotsRemaining >= ammoUIArray[ammoUIElementID].GetComponent<Ammo_UI_Behaviour>().ammoUI_ID) {
                ammoUIArray[ammoUIElementID].GetComponent<Ammo_UI_Behaviour>().RecoverAmmoUI();
            }
        }
    }

    public void NegativeUIResponse(float shakeAmount, float shakeMagnitude, bool isCyclingColours) {
        if (gameplayManagerObject.GetComponent<GameplayManager>().isPlanetDestroyed == false) { // prevents UI shaking at end of game when planet exploded
            // A new call restarts the shake from full strength, replacing any shake in progress.
            hudShakeTimer = 1f;
            hudShakeTimerModifier = shakeAmount;
            hudShakeMagnitude = shakeMagnitude;
            hudCyclingColours = isCyclingColours;
            isHUDshaking = true;
        }
    }

    public void TriggerRisingScoreUI(Vector3 missileDeathPosition, int scoreValue) {
        //adjust y-pos of missile  position so the text spawns above its children.
        Vector3 missileDeathNewPosition = missileDeathPosition;
        missileDeathNewPosition.y += 2f;

        //translate world position to position of UI component.
        Vector3 missileDeathPostionReframed = Camera.main.WorldToViewportPoint(missileDeathNewPosition);

        //Find the canvas object within the game world.
        GameObject myCanvas = GameObject.Find("Canvas");
        RectTransform CanvasRect = myCanvas.GetComponent<RectTransform>();
        // Canvas width divided by height, used to stretch the x coordinate across the wider axis.
        float CanvasScaleFactor = CanvasRect.sizeDelta.x/CanvasRect.sizeDelta.y;
        float verticalOrthoSize = Camera.main.orthographicSize * 2; //because this goes from -y to y

        // Viewport 0 to 1 is mapped to minus to plus orthographicSize; with orthographicSize 5,
        // aspect 16/9 and viewport x 0.75, x is (7.5 − 5) × 1.78 ≈ 4.44, and viewport y 0.5 gives
        // y 0.
        float risingScoreDest_x = ((missileDeathPostionReframed.x * verticalOrthoSize) - (verticalOrthoSize * 0.5f)) * CanvasScaleFactor;
        float risingScoreDest_y = (missileDeathPostionReframed.y * verticalOrthoSize) - (verticalOrthoSize * 0.5f); //this is ortho not OrthoScaleFactor because this goes relative to whole screen height not height/width;

        Vector3 risingScoreDest = new Vector3(risingScoreDest_x, risingScoreDest_y, 0);

        //Place the RisingText instance at this position.
        GameObject newRisingScoreObject = Instantiate(risingScorePrefab);
        // Passing false keeps the prefab's local values, so they are read relative to the canvas.
        newRisingScoreObject.transform.SetParent(myCanvas.transform, false);
        newRisingScoreObject.GetComponent<RectTransform>().position = risingScoreDest;
        // The label text lives on the prefab's first child; "f0" prints the whole number, so 150
        // becomes "+150".
        newRisingScoreObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = "+" + scoreValue.ToString("f0");

    }

    public void UpdateWaveNotificationText(int waveCounter) {
        waveNotificationObject.GetComponent<Text>().text = "Wave " + waveCounter;
    }

    public void TriggerFriendlyFireNotification() {
        friendlyFireNotificationActive = true;
    }
}
