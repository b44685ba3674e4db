/*
 * Animates a floating score label upward while fading it, then removes its parent object.
 */
using UnityEngine;

public class RisingScoreParent_behaviour : MonoBehaviour {
    public AnimationCurve risingScoreAnimation;
    private float risingScoreTimer = 0f;
    private float risingScoreVelocity;
    private float randomVelocityModifier;


    // Use this for initialization
    void Start () {
        // Each label rises at a slightly different pace, between 1 and 1.2 times normal.
        randomVelocityModifier = Random.Range(1f, 1.2f);
    }
	
	// Update is called once per frame
	void Update () {
        // The timer stops advancing once it reaches 1, so from then on the speed stays at about
        // the curve's value at 1.
        if(risingScoreTimer < 1f) { 
            risingScoreTimer += Time.deltaTime * (randomVelocityModifier);
        }
        // The curve value is scaled by 5 to give the upward speed in units per second.
        risingScoreVelocity = risingScoreAnimation.Evaluate(risingScoreTimer) * 5;
        Vector3 upVector = new Vector3(0f, 1f, 0f);

        this.transform.Translate(upVector * Time.deltaTime * (risingScoreVelocity));

        Color tempColor = gameObject.GetComponent<UnityEngine.UI.Text>().color;
        tempColor.a -= Time.deltaTime * 0.3f;
        gameObject.GetComponent<UnityEngine.UI.Text>().color = tempColor;

        // Alpha falls 0.3 per second, so a label starting at full opacity disappears after about
        // 3.3 seconds; the parent is destroyed because it is the root of the spawned prefab.
        if (tempColor.a <= 0) {
            //Destroy (parent of) this gameobject when timer hits 0.
            Destroy(transform.parent.gameObject);
        }
	}

    public void DestroyRisingScore() {
        Destroy(transform.parent.gameObject);
    }
}
