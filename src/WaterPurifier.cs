/*
 * Runs a 15-second purifier cycle. SendWater shows the can and starts the timer, Update shows the
 * water and sets isDone once 15 seconds pass, and GrabWater hides both and frees the purifier.
 */
using UnityEngine;

public class WaterPurifier : MonoBehaviour
{
    public GameObject can;
    public GameObject water;
    public bool startTimer;
    public bool isDone;
    public bool isOccupied;
    private float timer;

    private void Start()
    {
    }

    public void SendWater()
    {
        this.isOccupied = true;
        this.startTimer = true;
        this.can.SetActive(true);
    }

    public void GrabWater()
    {
        this.isOccupied = false;
        this.isDone = false;
        this.can.SetActive(false);
        this.water.SetActive(false);
    }

    private void Update()
    {
        if (this.startTimer)
        {
            this.timer += Time.deltaTime;
            if (this.timer >= 15f)
            {
                this.water.SetActive(true);
                this.isDone = true;
                this.startTimer = false;
                // The timer is reset here so the next SendWater counts a full 15 seconds again.
                this.timer = 0f;
            }
        }
    }
}
