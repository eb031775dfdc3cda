/*
 * Makes a pickup item. Unless isStatic, it drifts along x and destroys itself after 25 seconds. A
 * barrel rolls a random type and amount. Clicking it within 15 units hands it to the player's
 * Inventory.
 */
using UnityEngine;

public class BarrelItem : MonoBehaviour
{
    public bool isBarrel;
    public bool isStatic;
    public string itemType;
    public int amount;

    public GameObject player;
    public float distanceP;
    public float timer;

    void Start()
    {
        player = GameObject.Find("FPSController");
        if (isBarrel)
        {
            // The int Range maximum is exclusive, so amount is 2 to 7 and a is 0 to 3, which
            // always picks one of the four types.
            amount = Random.Range(2, 8);
            int a = Random.Range(0, 4);
            if (a == 0)
            {
                itemType = "Wood";
            }
            else if (a == 1)
            {
                itemType = "Metal";
            }
            else if (a == 2)
            {
                itemType = "Rope";
            }
            else if (a == 3)
            {
                itemType = "Seed";
            }
        }
        else
        {
            amount = 1;
        }
    }
    void Update()
    {
        if (!isStatic)
        {
            // The move is per frame, not scaled by deltaTime, so drift speed follows the frame
            // rate.
            transform.position += new Vector3(0.05f, 0, 0);
            timer += Time.deltaTime;
        }
        // timer only grows for moving items, so static items are never destroyed here.
        if (timer>25f)
        {
            Destroy(gameObject);
        }
        distanceP = Vector3.Distance(transform.position, player.transform.position);
    }
    private void OnMouseDown()
    {
        if (Vector3.Distance(transform.position, player.transform.position) < 15f)
        {
            player.GetComponent<Inventory>().TouchItem(gameObject);
        }
    }
}
