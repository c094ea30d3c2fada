/*
 * Drives a computer-controlled car around a loop of waypoints. Start moves the centre of mass and
 * collects the waypoint transforms. Each Update, unless Escape quits the app on Android,
 * NavigateTowardsWaypoint turns the next waypoint's position into steer and throttle. Rpm, gear,
 * engine pitch and rear-wheel torque are then set from those two values.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script2 : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;

    public WheelCollider FrontRightWheel;

    public WheelCollider BackLeftWheel;

    public WheelCollider BackRightWheel;

    public float[] GearRatio;

    public float DifferentialRatio;

    public int CurrentGear;

    public GameObject waypointContainer;

    /// <summary>
    /// Filled by GetWaypoints and visited in order, wrapping back to index 0.
    /// </summary>
    private Transform[] waypoints;

    private int currentWaypoint;

    public float EngineTorque;

    public float MaxEngineRPM;

    public float MinEngineRPM;

    public float EngineRPM;

    public float inputSteer;

    public float inputTorque;

    public PlayerCar_Script2()
    {
        DifferentialRatio = 3.1f;
        CurrentGear = 1;
        EngineTorque = 600f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
    }

    public virtual void Start()
    {
        Vector3 centerOfMass = rigidbody.centerOfMass;
        centerOfMass.y = -0.5f;
        rigidbody.centerOfMass = centerOfMass;
        centerOfMass = rigidbody.centerOfMass;
        centerOfMass.z = 1f;
        rigidbody.centerOfMass = centerOfMass;
        GetWaypoints();
    }

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        else
        {
            rigidbody.drag = rigidbody.velocity.magnitude / 250f;
            NavigateTowardsWaypoint();
            // This is negated along with the motor torque below and in ShiftGears, so forward
            // drive reads as positive engine rpm.
            EngineRPM = (BackLeftWheel.rpm + BackRightWheel.rpm) / 2f * GearRatio[CurrentGear] * DifferentialRatio * -1f;
            ShiftGears();
            audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.5f;
            if (!(audio.pitch <= 1.5f))
            {
                audio.pitch = 1.5f;
            }
            // Rear-wheel drive, negated to match the rpm sign; the throttle from the waypoint sets
            // its size.
            BackLeftWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * DifferentialRatio * inputTorque;
            BackRightWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * DifferentialRatio * inputTorque;
            Screen.sleepTimeout = -1;
            // A target fully to one side gives the full 35 degrees of steer.
            FrontLeftWheel.steerAngle = 35f * inputSteer;
            FrontRightWheel.steerAngle = 35f * inputSteer;
        }
    }

    public virtual void ShiftGears()
    {
        int gear;
        if (!(EngineRPM < MaxEngineRPM))
        {
            gear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (BackLeftWheel.rpm * GearRatio[i] * DifferentialRatio * -1f < MaxEngineRPM)
                {
                    gear = i;
                    break;
                }
            }
            CurrentGear = gear;
        }
        if (!(EngineRPM > MinEngineRPM))
        {
            gear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (BackLeftWheel.rpm * GearRatio[j] * DifferentialRatio * -1f > MinEngineRPM)
                {
                    gear = j;
                    break;
                }
            }
            CurrentGear = gear;
        }
    }

    /// <summary>
    /// Resets EngineTorque to the constructor default of 600.
    /// </summary>
    public virtual void Torque()
    {
        EngineTorque = 600f;
    }

    /// <summary>
    /// GetComponentsInChildren includes the container's own Transform, so that one is skipped and
    /// the children are packed to the front of waypoints in the order found.
    /// </summary>
    public virtual void GetWaypoints()
    {
        Transform[] componentsInChildren = waypointContainer.GetComponentsInChildren<Transform>();
        waypoints = waypointContainer.GetComponentsInChildren<Transform>();
        int count = 0;
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            Transform child = componentsInChildren[i];
            if (child != waypointContainer.transform)
            {
                waypoints[count] = child;
                count++;
            }
        }
    }

    public virtual void NavigateTowardsWaypoint()
    {
        // The target is flattened to the car's height and taken into local space, so x is sideways
        // and z is ahead.
        Vector3 vector = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z));
        // Steer is the sine of the angle to the target, and throttle is its cosine minus that
        // sine. Straight ahead gives 0 and 1, 45 degrees gives about 0.71 and 0, and a target
        // behind gives negative throttle.
        inputSteer = vector.x / vector.magnitude;
        if (!(Mathf.Abs(inputSteer) >= 1f))
        {
            inputTorque = vector.z / vector.magnitude - Mathf.Abs(inputSteer);
        }
        else
        {
            inputTorque = 0f;
        }
        // Within 30 units the next waypoint becomes the target, wrapping to the first after the
        // last.
        if (!(vector.magnitude >= 30f))
        {
            currentWaypoint++;
            if (currentWaypoint >= waypoints.Length)
            {
                currentWaypoint = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
