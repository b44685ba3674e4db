/*
 * Blinks a Text on and off once the current score is above 10, flipping visibility every
 * flashTimerReset seconds; until then it stays hidden.
 */
using UnityEngine;

public class RecordFlashingText : MonoBehaviour {
    GameObject gameplayManagerObject;
    private bool textEnabled = false;
    private float flashTimer;
    public float flashTimerReset;

    // Use this for initialization
    void Start () {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        flashTimer = flashTimerReset;
        // Starts hidden, matching textEnabled.
        gameObject.GetComponent<UnityEngine.UI.Text>().enabled = textEnabled;
    }
    
	// Update is called once per frame
	void Update () {

        // If the score is 10 or below, the timer pauses and the text keeps whatever visibility it
        // last had.
        if(gameplayManagerObject.GetComponent<GameplayManager>().gameScore_Current > 10) {
            flashTimer -= Time.deltaTime;

            if (flashTimer <= 0) {
                textEnabled = !textEnabled;
                gameObject.GetComponent<UnityEngine.UI.Text>().enabled = textEnabled;
                flashTimer = flashTimerReset;
            }
        }
	}
}
