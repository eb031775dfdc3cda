/*
 * When both flags are set, ActivateOthers shows every child and destroys this object; a trigger
 * contact with a foundation tag destroys it, while any other contact removes its Rigidbody and
 * hides it.
 */
using UnityEngine;

public class Pillar : MonoBehaviour {

	public GameObject Main;
    public bool isPa;
	public bool activate;

	public void ActivateOthers(){
        if (isPa && activate)
        {
            foreach (Transform child in gameObject.transform)
            {
                child.gameObject.SetActive(true);
            }
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "FoundationCol" || col.gameObject.tag == "Foundation")
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(GetComponent<Rigidbody>());
            gameObject.SetActive(false);
        }
    }
}
