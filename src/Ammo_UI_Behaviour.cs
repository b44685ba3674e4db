/*
 * Shows one ammo icon as a UI Image that either holds its start colour or, once faded, switches to
 * the fade colour and loses alpha at two units per second until fully transparent. HUD_Manager
 * picks fade or recover for each icon by comparing shots left with ammoUI_ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ammo_UI_Behaviour : MonoBehaviour {
    public int ammoUI_ID;
    private bool ammoUIFade = false;
    public Color startColour;
    public Color fadeColour;
    
    // Use this for initialization
    void Start() {
        RecoverAmmoUI();
    }
	
	// Update is called once per frame
	void Update () {
        if (ammoUIFade == true) {
            Color tempColor = gameObject.GetComponent<Image>().color;
            tempColor.a -= Time.deltaTime * 2f;
            gameObject.GetComponent<Image>().color = tempColor;

            if(tempColor.a <= 0f) {
                ammoUIFade = false;
            }   
        }
	}

    public void FadeAmmoUI() {
        // Only an icon still at full opacity starts a fade, so repeated calls during or after a
        // fade do not snap it back to the fade colour.
        if(gameObject.GetComponent<Image>().color.a == 1f) { // this prevents multiple fade calls causing infinite loop
            gameObject.GetComponent<Image>().color = fadeColour;
            ammoUIFade = true;
        }
    }

    public void RecoverAmmoUI() {
        gameObject.GetComponent<Image>().color = startColour;
    }
}
