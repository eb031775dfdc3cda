/*
 * Counts trigger entries; a Foundation contact from the second entry on shifts the object by
 * distanceToAdd.
 */
using UnityEngine;

public class ItemSpawnCheck : MonoBehaviour {

	public Vector3 distanceToAdd;
	public int counter;
	void Start () {
	
	}
	void OnTriggerEnter(Collider col){
		counter ++;
		if(col.tag == "Foundation"){
			if(counter>1){
				transform.position += distanceToAdd;
			}
		}
	}
}
