/*
 * Grows a palm once seedPlaced is set: after 2 seconds a small palm is spawned as a child at
 * instaPalmZone, after 5 and 10 seconds it is scaled up, and at the last stage every coconut
 * object is shown.
 */
using UnityEngine;

public class PalmZone : MonoBehaviour {

	public Transform instaPalmZone;
    public GameObject[] coconutsObj;
	public GameObject palm;
	public Vector3 addPalmSize;
	public bool seedPlaced;
	private float timer;
	private float palmState;
	private GameObject instaPalm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(seedPlaced){
			timer += Time.deltaTime;
			// palmState steps 0, 1, 2, 3, so each stage runs once; at 3 nothing more happens.
			if(timer>2 && palmState == 0){
				instaPalm = Instantiate(palm, instaPalmZone.position, Quaternion.Euler(new Vector3(-90,0,0)))as GameObject;
                instaPalm.transform.parent = gameObject.transform;
                instaPalm.transform.localScale = new Vector3(0.2f,0.2f,0.1f);
				palmState++;
			}
            else if (timer > 5 && palmState == 1)
            {
                instaPalm.transform.localScale = new Vector3(0.4f,0.4f,0.15f);
                palmState++;
            }
			else if(timer>10 && palmState == 2){
				instaPalm.transform.localScale = new Vector3(0.55f,0.55f,0.2f);
				palmState++;
                for (int i = 0; i < coconutsObj.Length; i++)
                {
                    coconutsObj[i].SetActive(true);
                }
			}
		}
	}
    
}
