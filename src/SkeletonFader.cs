/*
 * Removes a skeleton after fadeTimer seconds, fading it out over the last second by using the
 * remaining time as the sprite's alpha.
 */
using UnityEngine;

public class SkeletonFader : MonoBehaviour
{
    public float fadeTimer = 30;

    // Update is called once per frame
    void Update()
    {
        fadeTimer -= Time.deltaTime;

        if (fadeTimer < 1)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, fadeTimer);
        }

        if (fadeTimer < 0)
        {
            Destroy(this.gameObject, 0);
        }
    }
}
