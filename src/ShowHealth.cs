/*
 * Mirrors the health of a character, or of a building when isBuilding is set, onto a slider and a
 * UI image each frame. The slider takes the raw health, while the image's fill maps the health
 * proportion into the range 0.18 to 0.85.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHealth : MonoBehaviour {
	
	private Slider slider;
	public GameObject character;
	public float fillAmount;
    public bool isBuilding;

	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider> ();

        if(this.isBuilding == false)
        {
            fillAmount = (character.GetComponent<CharacterStatus>().health / character.GetComponent<CharacterStatus>().maxHealth);
        }
        else if(this.isBuilding == true)
        {
            fillAmount = (character.GetComponent<BuildingStatus>().health / character.GetComponent<BuildingStatus>().maxHealth);
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (this.isBuilding == false)
        {
            this.slider.value = this.character.GetComponent<CharacterStatus>().health;
        }
        else if (this.isBuilding == true)
        {
            this.slider.value = this.character.GetComponent<BuildingStatus>().health;
        }

        Image image = GetComponent<Image>();

        if (this.isBuilding == false)
        {
            fillAmount = (character.GetComponent<CharacterStatus>().health / character.GetComponent<CharacterStatus>().maxHealth);
        }
        else if (this.isBuilding == true)
        {
            fillAmount = (character.GetComponent<BuildingStatus>().health / character.GetComponent<BuildingStatus>().maxHealth);
        }

        float diff = 67;

        // Offset by 18 percent with a 67 percent span: at half health the fill is (18 + 33.5) *
        // 0.01 = 0.515.
        image.fillAmount = (18 + diff * fillAmount) * 0.01f;
    }
}
