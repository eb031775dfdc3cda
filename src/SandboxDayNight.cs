/*
 * Rocks this object back and forth about its local X axis at timeSpeed degrees per second, turning
 * back between -22 and 30 degrees.
 */
using UnityEngine;

public class SandboxDayNight : MonoBehaviour
{
    public float timeSpeed;
    public float timeSpeedHolder;

    private void Start()
    {
    }

    private void Update()
    {
        float x = this.transform.localEulerAngles.x;
        // Euler X reads back in 0 to 360, so 350 becomes -10 and the range checks work on both
        // sides of zero.
        x = x > 180f ? x - 360f : x;
        if (x < -22f)
        {
            this.timeSpeedHolder = this.timeSpeed;
        }
        else if (x >= 30f)
        {
            this.timeSpeedHolder = -this.timeSpeed;
        }
        this.transform.Rotate(this.timeSpeedHolder * Time.deltaTime, 0f, 0f);
    }
}
