/*
 * Grows without limit at explosionExpandSpeed per second from scale 0. Each frame it jitters the
 * green channel around explosionColour and snaps to a random Z rotation.
 */
using UnityEngine;

public class PlanetExplosionShockwave : MonoBehaviour
{
    private float explosionScale;
    public float explosionExpandSpeed;
    public Color explosionColour;

    void Update()
    {
        explosionScale += Time.deltaTime * explosionExpandSpeed;
        this.transform.localScale = new Vector3(explosionScale, explosionScale, 1);

        Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
        float randomColour = Random.Range(-0.1f, 0.1f);
        // This replaces the colour read above, so only explosionColour plus the green offset is
        // used.
        newColor = explosionColour + new Color(0, randomColour, 0);
        this.gameObject.GetComponent<SpriteRenderer>().color = newColor;

        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
    }
}
