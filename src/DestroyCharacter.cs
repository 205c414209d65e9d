/*
 * Removes the parent character this sits under, leaves a skeleton prefab at its spot, and lowers
 * the village count for player characters.
 */
using UnityEngine;

public class DestroyCharacter : MonoBehaviour 
{
	private VillageStatus vStats;

	void Start()
	{
		vStats = GameObject.Find ("Village").GetComponent<VillageStatus> ();
	}
	public void KillCharacter(){
		Vector3 position = transform.parent.gameObject.transform.position;
		InstantiateCharactersSkeleton(position,transform.parent.gameObject);

		PlayerPrefs.SetInt ("TutorialKill", 1);
		Destroy (transform.parent.gameObject,0);
		// Destroy takes effect after the current frame, so the parent's tag can still be read
		// here.
		if (transform.parent.tag == "PlayerCharacter") {
			vStats.SubtractFromCollectedVillagers(1);
				}
		return;
	}

	public void InstantiateCharactersSkeleton(Vector3 characterPosition, GameObject character){
		
		Object skeleton;
		// Knights on the PlagueKnight layer get their own skeleton prefab; every other layer gets
		// the generic one.
		if( character.layer == LayerMask.NameToLayer("PlagueKnight")){
			skeleton = Resources.Load("Prefab_PlagueKnightSkeleton");
		} else {
			skeleton = Resources.Load("Prefab_Skeleton");
		}
		
		Instantiate(skeleton,characterPosition,Quaternion.identity);
	}
}
