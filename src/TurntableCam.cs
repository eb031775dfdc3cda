/*
 * Spins this object by rotatingSpeed degrees every frame.
 */
using UnityEngine;

public class TurntableCam : MonoBehaviour
{
    public Vector3 rotatingSpeed;

    private void Start()
    {
    }

    private void Update()
    {
        base.transform.Rotate(this.rotatingSpeed);
    }
}
