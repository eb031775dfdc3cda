/*
 * Sorts a building preview by tag at Start: FoundationCol objects act as connection triggers, all
 * others as foundations. A connection trigger touching a foundation-tagged collider is destroyed;
 * touching anything else, it drops its Rigidbody and this component. A foundation touching a
 * FoundationCol destroys that collider and turns solid on layer 0.
 */
using UnityEngine;

public class PreviewObject : MonoBehaviour {

	public bool foundation;
	public bool colTrigger;
	public bool isPlaced;
    public bool isOccupied;
	
	private bool deactivateTriggers;
	void Start () {
		if(gameObject.tag == "FoundationCol"){
			colTrigger = true;
		}
		else{
			foundation = true;
		}
	}

	void OnTriggerEnter(Collider col){
		if(colTrigger){
			if(col.gameObject.tag == "FoundationCol"){
				Destroy(gameObject);
			}
			else if(col.gameObject.tag == "Foundation"){
				Destroy(gameObject);
			}
			else{
				Destroy(GetComponent<Rigidbody>());
				Destroy(this);
			}
		}
        // deactivateTriggers makes the foundation's conversion run only for the first
        // FoundationCol it meets.
        if (foundation && col.tag == "FoundationCol" && !deactivateTriggers)
        {
            Destroy(col.gameObject);
            gameObject.layer = 0;
            GetComponent<Collider>().isTrigger = false;
            Destroy(GetComponent<Rigidbody>());
            deactivateTriggers = true;
        }
	}
	void OnTriggerStays(Collider col){

		if(colTrigger){
			if(isPlaced){
				if(col.tag == "Foundation" && col.gameObject != transform.parent.FindChild("Foundation")){
					Destroy(gameObject);
				}
			}
		}
		else if(foundation){
			if(isPlaced){
				GetComponent<Collider>().isTrigger = false;
				int cont = 0;
				foreach(Transform child in transform.parent){
					if(col.tag == "FoundationCol"){
						if(col.gameObject == child.gameObject){
							break;
						}
						else{
							cont ++;
						}
					}
				}
				// cont counts the parent's children before the one matching col, and only when col
				// is FoundationCol; four or more removes it and this Rigidbody.
				if(cont >= 4){
					Destroy(col.gameObject);
					Destroy(GetComponent<Rigidbody>());
				}
			}
		}
	}
}
