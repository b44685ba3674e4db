/*
 * Captures the RectTransform's world position at start into initialPosition.
 */
using UnityEngine;

public class HUD_BorderBehaviour : MonoBehaviour {
    public Vector3 initialPosition;

    // Use this for initialization
    void Start () {
        initialPosition = this.gameObject.GetComponent<RectTransform>().position;
	}	
}
