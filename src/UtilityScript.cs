/*
 * Collects every active GameObject on a named layer by scanning all objects in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UtilityScript : MonoBehaviour 
{
		public GameObject[] FindGameObjectsWithLayer (string layerName)
		{
				int layer = LayerMask.NameToLayer(layerName);
				
				GameObject[] goArray = FindObjectsOfType(typeof(GameObject)) as GameObject[];
				
				List<GameObject> goList = new List<GameObject>();
			
				for (int i = 0; i < goArray.Length; i++) 
				{
						if (goArray[i].layer == layer) 
						{
								goList.Add(goArray[i]);
						}
				}

				// Callers get null rather than an empty array when nothing matches, including for
				// an unknown layer name, which NameToLayer maps to -1.
				if (goList.Count == 0) 
				{
						return null;
				}
				return goList.ToArray();

		}


}
