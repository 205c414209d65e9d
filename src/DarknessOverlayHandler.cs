/*
 * Eases a darkness image toward a night or day alpha each frame, using the day flag of the World
 * object's WorldStatus.
 */
using UnityEngine;
using UnityEngine.UI;


public class DarknessOverlayHandler : MonoBehaviour
{

	private Image darknessOverlayImage;

	private WorldStatus wStats;

	private float dayOverlayAlpha = 0f;

	private float nightOverlayAlpha = 0.35f;

	private float timeToFadeSeconds = 0.5f;

	void Awake()
	{
		darknessOverlayImage = GetComponent<Image> ();
		wStats = GameObject.Find ("World").GetComponent<WorldStatus> ();
	}


	void Update()
	{
		if (wStats.isDay == false) {
						// Each frame closes only a fraction (0.5 × deltaTime) of the remaining
						// gap, so alpha nears its target with no fixed end time.
						darknessOverlayImage.color = Color.Lerp (darknessOverlayImage.color, new Color (0, 0, 0, nightOverlayAlpha), timeToFadeSeconds * Time.deltaTime);
				} else {
			darknessOverlayImage.color = Color.Lerp (darknessOverlayImage.color, new Color (0, 0, 0, dayOverlayAlpha), timeToFadeSeconds * Time.deltaTime);

				}

		if (darknessOverlayImage.color.a <= 0.05f && wStats.isDay == true) {
			darknessOverlayImage.enabled = false;
				} else if (wStats.isDay == false) {
			darknessOverlayImage.enabled = true;
				}
		}
}
