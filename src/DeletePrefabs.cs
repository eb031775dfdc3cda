using UnityEngine;

/// <summary>
/// Wipes all saved PlayerPrefs on load, including the stored difficulty.
/// </summary>
public class DeletePrefabs : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
        PlayerPrefs.DeleteAll();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
