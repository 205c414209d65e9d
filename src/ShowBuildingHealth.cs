using UnityEngine;
using UnityEngine.UI;

public class ShowBuildingHealth : MonoBehaviour {
	
	private Slider slider;
    public GameObject building;

	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider>();

		GameObject parent = this.gameObject.transform.parent.gameObject;

		// The building is taken to be the grandparent of this slider.
		building = parent.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        //Use for showing real time damage to the building image rather than the slider
		slider.value = building.GetComponent<BuildingStatus> ().health;

        Image image = GetComponent<Image>();
        // A fully healthy building fills the image; at zero health it is empty.
        image.fillAmount = (building.GetComponent<BuildingStatus>().health / building.GetComponent<BuildingStatus>().maxHealth);
    }
}
