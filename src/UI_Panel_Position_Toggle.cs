/*
 * Slides a UI panel between its placed position and a position offset by moveDistance along a
 * direction. Start records the placed spot as on-screen, computes the off-screen spot and jumps
 * there, so the panel begins hidden. Each SlideInOutToggle call flips the target and plays a slide
 * sound, and Update moves the panel towards the target at slideSpeed units per second. In
 * GameScene the movement pauses while HUD_Manager is shaking, because the shake sets the border
 * positions itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Panel_Position_Toggle : MonoBehaviour {
    GameObject HUDManagerObject;

    public float moveDistance; // Screen positions are normalised between 0 and 1
    public Vector3 slideDirectionVector;
    public Vector3 onScreenPosition;
    public Vector3 offScreenPosition;
    private float slideTimer;

    private bool isSlidingIn = false;
    private Vector3 targetPosition;
    public float slideSpeed;

    // Use this for initialization
    void Start () {
        HUDManagerObject = GameObject.FindWithTag("HUDManager");

        onScreenPosition = gameObject.GetComponent<RectTransform>().localPosition;
        // The direction is rotated into world space and scaled; with direction (0,1,0),
        // moveDistance 200 and no rotation, the off-screen spot is 200 units above the placed one.
        offScreenPosition = (gameObject.GetComponent<RectTransform>().localPosition) + (this.transform.TransformDirection(slideDirectionVector) * moveDistance);
        gameObject.GetComponent<RectTransform>().localPosition = offScreenPosition;
    }
	
	// Update is called once per frame
	void Update () {

        if (isSlidingIn == true) {
            targetPosition = onScreenPosition;
        }

        if (isSlidingIn == false) {
            targetPosition = offScreenPosition;
        }

        // The scene name is checked every frame; outside GameScene the HUD manager is never
        // consulted.
        Scene currentScene = SceneManager.GetActiveScene();
        if(currentScene.name == "GameScene") {
            if (HUDManagerObject.GetComponent<HUD_Manager>().isHUDshaking == false) {
                gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, Time.deltaTime * slideSpeed);
            }
        }
        if (currentScene.name != "GameScene") {
            gameObject.GetComponent<RectTransform>().localPosition = Vector3.MoveTowards(gameObject.GetComponent<RectTransform>().localPosition, targetPosition, Time.deltaTime * slideSpeed);
        }
	}

    public void SlideInOutToggle() {
        isSlidingIn = !isSlidingIn;
        // Each call looks up the object tagged SoundManager, which must carry both AudioList and
        // AudioManager.
        GameObject soundManager = GameObject.FindWithTag("SoundManager");
        AudioClip resultsUISlide = soundManager.GetComponent<AudioList>().clipResultsUISlide;
        soundManager.GetComponent<AudioManager>().PlaySingle(resultsUISlide);
    }
}
