/*
 * Marks the clicked target: ActivateReticule sets alpha to 1, and Update fades it by 1 per second,
 * so it disappears about one second after each click.
 */
using UnityEngine;

public class ReticuleBehaviour : MonoBehaviour
{
    public bool isVisible;

    void Start()
    {
    }

    void Update()
    {
        if (isVisible == true)
        {
            Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
            newColor.a -= Time.deltaTime;
            this.gameObject.GetComponent<SpriteRenderer>().color = newColor;

            if (newColor.a <= 0)
            {
                // The clamp changes only the local copy, not the sprite; the next ActivateReticule
                // sets alpha back to 1.
                newColor.a = 0;
                isVisible = false;
            }
        }
    }

    public void ActivateReticule()
    {
        //  Called from LaunchPlayerMissiles
        Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
        newColor.a = 1f;
        this.gameObject.GetComponent<SpriteRenderer>().color = newColor;

        isVisible = true;
    }
}
