using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selects this character when the left mouse button or a touch is held inside its circle collider,
/// after clearing every other selection.
/// </summary>
public class CircleSelect : MonoBehaviour
{
	public float radiusOfClick;

	public float rateOfMouseGrowth;//it will grow this amount per second

	private float iconStartingRadius;
	
	public float holdDelaySeconds = 0.3f;//seconds at which the tap icon will appear and the characters will begin to become selected

	public float holdDiftToleranceInPixels = 100f;//amount of pixel drift from initial touch allowed before selecting has to start again

	private float delayTimerSeconds;//private timer that will track time since given characters were selected last

	private Vector2 previousPoint;//starting touch position

	private bool cancelSelect;//boolean to stop selection if mouse drifts too far


	// Use this for initialization
	void Start ()
	{
		radiusOfClick = 0.01f;
		iconStartingRadius = 0F;
		rateOfMouseGrowth = 5f;
		delayTimerSeconds = 0;
		previousPoint.Set (0, 0);
		cancelSelect = true;
		// Starts hidden so no character shows a selection ring before it is tapped.
		SpriteRenderer childSelectionSpriteRenderer = transform.Find("SelectionSprite").GetComponent<SpriteRenderer>();
		childSelectionSpriteRenderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//SEE IF TOUCH IS ON ENTITY
		Vector2 touchLoc = Camera.main.ScreenToWorldPoint (Input.mousePosition);


		// One shared tap icon is moved and scaled by every character running this script, so the
		// last one to update each frame wins.
		GameObject fingerCircle = GameObject.FindGameObjectWithTag ("TapIcon");
		fingerCircle.transform.position = touchLoc;

		// Z scale of zero flattens the icon; the size only grows through HandleHoldDetection.
		fingerCircle.transform.localScale = new Vector3 (iconStartingRadius, iconStartingRadius, 0);

		CircleCollider2D collider = gameObject.GetComponent<CircleCollider2D>();


		// Holding the button re-runs this every frame, so the selection is cleared and set again
		// on each frame of the hold.
		bool isClickEvent = Input.GetMouseButton (0) && gameObject.GetComponent<IsPointInCollider> ().IsPointInsideCircleCollider (touchLoc, collider);//if mouse is down and we are touching

		if (isClickEvent) {//initiate selecting processes because we found a hit
			// Must run before this character is marked selected, because DeselectAll also clears
			// this character's own status.
			DeselectAll();


			PlayerPrefs.SetInt ("TutorialPlayerSelected", 1);

			SpriteRenderer childSelectionSpriteRenderer = transform.Find("SelectionSprite").GetComponent<SpriteRenderer>();
			childSelectionSpriteRenderer.enabled = true;

			gameObject.GetComponent<CharacterStatus>().SetSelectionStatus(true);
		}
	}



	/// <summary>
	/// Returns only the first direct child tagged "Sprite", or null when there is none.
	/// </summary>
	private SpriteRenderer GetChildSpriteRenderer(GameObject obj)//searches the direct children for the one tagged as sprite and returns its renderer
	{

		foreach (Transform child in obj.transform)
		{

			if ((child.gameObject.tag == "Sprite"))
			{
				SpriteRenderer childRenderer = child.GetComponent<SpriteRenderer>();
				
				return childRenderer;
			}
		}
		return null;
	}
	
	public void DeselectAll()//deselect all an any characters that are selected
	{
		// Clears the status on every CharacterStatus, selected or not, so no two characters stay
		// selected.
		CharacterStatus[] currentlySelectedObjs = (CharacterStatus[]) FindObjectsOfType(typeof(CharacterStatus));

		for(int i = 0; i < currentlySelectedObjs.Length; i++)
		{
			if(currentlySelectedObjs[i].GetSelectionStatus())//if the character is selected then hide its selection sprite
			{
				GameObject gameObjSelected = currentlySelectedObjs[i].gameObject;

				SpriteRenderer childSelectionSpriteRenderer = gameObjSelected.transform.Find("SelectionSprite").GetComponent<SpriteRenderer>();
				childSelectionSpriteRenderer.enabled = false;


			}
			
			//set avatars selection status to false whether or not it is off
			currentlySelectedObjs[i].SetSelectionStatus(false);
		}

		gameObject.GetComponent<CharacterStatus>().SetSelectionStatus(false);
	}
	
	public void Deselect()//deselect this character
	{
		SpriteRenderer childSelectionSpriteRenderer = transform.Find("SelectionSprite").GetComponent<SpriteRenderer>();
		childSelectionSpriteRenderer.enabled = false;
		gameObject.GetComponent<CharacterStatus>().SetSelectionStatus(false);
	}

	private void HandleHoldDetection()//will expand circle slowly and then if touch begins to drift too much, the circle will be reset
	{
		// A timer of exactly zero marks the start of a new hold, so the origin point is taken only
		// once per hold.
		if (delayTimerSeconds == 0)
			previousPoint = Input.GetTouch (0).position;//find the origin touch point and then test if this center point is being drifted too much from
		
		delayTimerSeconds += Time.deltaTime;
		
		if (delayTimerSeconds >= 0f && delayTimerSeconds < holdDelaySeconds)
		{
			if(Vector2.Distance(Input.GetTouch (0).position, previousPoint) > holdDiftToleranceInPixels)
			{
				iconStartingRadius = 0f;
				cancelSelect = true;
				// A large negative value keeps the timer below both windows, so a drifted hold
				// cannot reach selection until the timer is reset to zero.
				delayTimerSeconds = -10000f;
			}
		}
		
		// Past the delay the icon grows by rateOfMouseGrowth per second, e.g. 5 × 0.3 s = 1.5
		// units.
		if(delayTimerSeconds > holdDelaySeconds)
		{
			cancelSelect = false;
			iconStartingRadius += rateOfMouseGrowth * Time.deltaTime;
			
		}
	}



	
}
