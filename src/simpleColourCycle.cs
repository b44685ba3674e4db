using UnityEngine;

public class simpleColourCycle : MonoBehaviour {
    public float colourVarianceRange;
    private Color startColour;

    // Use this for initialization
    void Start () {
        startColour = gameObject.GetComponent<UnityEngine.UI.Text>().color;
    }
	
	// Update is called once per frame
	void Update () {
        // The same random amount is added to each colour channel, and none to alpha, so only brightness
        // varies, never hue or transparency.
        float colourChange = Random.Range(0.00f, colourVarianceRange);
        Color colourTemp = new Color(colourChange,colourChange,colourChange,0);
        Color colourResult = startColour + colourTemp;
        gameObject.GetComponent<UnityEngine.UI.Text>().color = colourResult;
    }
}
