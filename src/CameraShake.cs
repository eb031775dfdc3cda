using UnityEngine;

/// <summary>
/// Contains no behaviour; attaching it has no effect.
/// </summary>
public class CameraShake : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
