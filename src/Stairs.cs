/*
 * Tracks whether a stairs piece overlaps a free foundation so it can be placed, and once
 * foundationOccupied is set, claims the free foundation it touches and destroys itself.
 */
using UnityEngine;

public class Stairs : MonoBehaviour
{
    public bool canPlace;
    public bool foundationOccupied;
    private bool inside;
    private int counter;

    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "Foundation")
        {
            if (!col.gameObject.GetComponent<PreviewObject>().isOccupied)
            {
                this.canPlace = true;
                if (this.foundationOccupied)
                {
                    this.canPlace = true;
                    // The foundation is marked occupied before this piece is destroyed, so other
                    // pieces see it as taken from then on.
                    col.gameObject.GetComponent<PreviewObject>().isOccupied = true;
                    Destroy(base.gameObject);
                }
            }
            else
            {
                this.canPlace = false;
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Foundation")
        {
            // Any foundation leaving the trigger clears canPlace, and the next OnTriggerStay sets
            // it again.
            this.canPlace = false;
        }
    }
}
