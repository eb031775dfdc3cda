/*
 * Every 7 seconds spawns a random active prefab at one of the first two InstaPos points, since
 * integer Random.Range excludes its upper bound.
 */
using UnityEngine;

public class ItemSpawn : MonoBehaviour {

	public Transform[] InstaPos;
	public GameObject[] itemsPrefabs;

	private float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer > 7){
			int rand = Random.Range(0, itemsPrefabs.Length);
			int rand2 = Random.Range(0, 2);
			GameObject instaObj = Instantiate(itemsPrefabs[rand], InstaPos[rand2].position, itemsPrefabs[rand].transform.rotation)as GameObject;
			instaObj.SetActive(true);
			timer = 0;
		}
	}
}
