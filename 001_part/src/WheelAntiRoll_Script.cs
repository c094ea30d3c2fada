/*
 * Acts as an anti-roll bar for a pair of wheels, pushing the body up on the compressed side and
 * down on the stretched side each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAntiRoll_Script : MonoBehaviour
{
    public WheelCollider WheelL;

    public WheelCollider WheelR;

    public float AntiRoll;

    public WheelAntiRoll_Script()
    {
        AntiRoll = 5000f;
    }

    public virtual void FixedUpdate()
    {
        WheelHit wheelHit = default(WheelHit);
        float travelL = 1f;
        float travelR = 1f;
        bool groundHitL = WheelL.GetGroundHit(out wheelHit);
        if (groundHitL)
        {
            // Travel runs from 0 at full compression to 1 at full extension; a wheel off the
            // ground counts as 1.
            travelL = (-WheelL.transform.InverseTransformPoint(wheelHit.point).y - WheelL.radius) / WheelL.suspensionDistance;
        }
        bool groundHitR = WheelR.GetGroundHit(out wheelHit);
        if (groundHitR)
        {
            travelR = (-WheelR.transform.InverseTransformPoint(wheelHit.point).y - WheelR.radius) / WheelR.suspensionDistance;
        }
        // Left 0.3 and right 0.7 with AntiRoll 5000 give -2000, which pushes up 2000 at the left
        // wheel and down 2000 at the right.
        float antiRollForce = (travelL - travelR) * AntiRoll;
        // Each force is applied only at a wheel that touches the ground.
        if (groundHitL)
        {
            rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
        }
        if (groundHitR)
        {
            rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
        }
    }

    public virtual void Main()
    {
    }
}
