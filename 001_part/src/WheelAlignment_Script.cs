/*
 * Places and spins a wheel model to match its WheelCollider each physics step, and drops slip
 * marks while the wheel skids sideways.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;

    public GameObject SlipPrefab;

    private float RotationValue;

    public virtual void FixedUpdate()
    {
        RaycastHit raycastHit = default(RaycastHit);
        Vector3 vector = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        // Casting down the suspension length plus the radius finds the ground; a hit puts the
        // model one radius above it, and a miss hangs it at full suspension drop.
        if (Physics.Raycast(vector, -CorrespondingCollider.transform.up, out raycastHit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
        {
            transform.position = raycastHit.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
        }
        else
        {
            transform.position = vector - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
        }
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0f);
        // Rpm times 6 is degrees per second, since one turn per minute is 360 degrees per 60
        // seconds.
        RotationValue += CorrespondingCollider.rpm * 6f * Time.deltaTime;
        WheelHit wheelHit = default(WheelHit);
        CorrespondingCollider.GetGroundHit(out wheelHit);
        // A sideways slip over 2 spawns a SlipPrefab at the contact point on every physics step
        // while it lasts.
        if (!(Mathf.Abs(wheelHit.sidewaysSlip) <= 2f) && SlipPrefab)
        {
            UnityEngine.Object.Instantiate(SlipPrefab, wheelHit.point, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
