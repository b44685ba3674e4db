/*
 * Sets a moon icon's Image to one of four inspector colours, one method per state, starting
 * invisible. Nothing changes per frame; callers switch state by calling the matching method.
 */
using UnityEngine;
using UnityEngine.UI;

public class Moon_UI_Behaviour : MonoBehaviour {
    public Color invisibleColour;
    public Color visibleColour;
    public Color aliveColour;
    public Color deadColour;

	// Use this for initialization
	void Start () {
        Colour_MoonDisappears();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Colour_MoonAppears() {
        gameObject.GetComponent<Image>().color = visibleColour;
    }

    public void Colour_MoonIsAlive() {
        gameObject.GetComponent<Image>().color = aliveColour;
    }

    public void Colour_MoonIsDead() {
        gameObject.GetComponent<Image>().color = deadColour;
    }

    public void Colour_MoonDisappears() {
        gameObject.GetComponent<Image>().color = invisibleColour;
    }
}
