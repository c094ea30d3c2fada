/*
 * Drives a wheel-collider car from a torque input, deriving engine RPM from wheel speed and
 * shifting gears each frame. GoPlay and GoGarage enable a NavMeshAgent toward a tagged target, set
 * full torque and load a scene five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuTraffic : MonoBehaviour
{

    public GameObject GoPlayGO;
    public GameObject GoGarageGO;

    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;

    public float[] GearRatio;
    public float DifferentialRatio=3.1f;
    public  int CurrentGear;

    public float EngineTorque=600f;
    public float MaxEngineRPM=3000f;
    public float MinEngineRPM=1000f;
    public float EngineRPM;

    public bool isPlayer=false;

    float inputSteer;
    public float inputTorque;

    public virtual void Start()
    {
        // The center of mass is set to y -0.45 and z 0 in local space, placing it below the
        // object's origin so the body tips less.
        float lowCoG = -0.45F;
        Vector3 centerOfMass = rigidbody.centerOfMass;
        centerOfMass.y = lowCoG;
        rigidbody.centerOfMass = centerOfMass;

        float backCoG = 0;
        centerOfMass = rigidbody.centerOfMass;
        centerOfMass.z = backCoG;
        rigidbody.centerOfMass = centerOfMass;
    }

    public virtual void Update()
    {

        GoPlayGO = GameObject.FindWithTag("Play");
        GoGarageGO = GameObject.FindWithTag("Garage");


        // Front wheels at 100 and 120 rpm in a gear of ratio 3 give 110 × 3 × 3.1 = 1023 engine
        // rpm. CurrentGear must be a valid index into a non-empty GearRatio.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear] * DifferentialRatio;
        ShiftGears();

        rigidbody.drag = rigidbody.velocity.magnitude / 250;


        // With 600 torque, ratio 3, differential 3.1 and full input, each front wheel gets -620;
        // the back wheels copy the front values.
        FrontLeftWheel.motorTorque = (-EngineTorque / GearRatio[CurrentGear]) * DifferentialRatio * inputTorque;
        FrontRightWheel.motorTorque = (-EngineTorque / GearRatio[CurrentGear]) * DifferentialRatio * inputTorque;
        BackLeftWheel.motorTorque = FrontLeftWheel.motorTorque;
        BackRightWheel.motorTorque = FrontRightWheel.motorTorque;


        FrontLeftWheel.steerAngle = inputSteer;
        FrontRightWheel.steerAngle = inputSteer;
    }
    /// <summary>
    /// At or above the maximum RPM, it takes the lowest gear in which the back-left wheel's RPM
    /// stays under the maximum. At or below the minimum, it takes the highest gear that stays above
    /// the minimum. If no gear fits, the current gear is kept.
    /// </summary>
    public virtual void ShiftGears()
    {

        int AppropriateGear;

        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (BackLeftWheel.rpm * GearRatio[i] * DifferentialRatio < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }


            CurrentGear = AppropriateGear;

        }

        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (BackLeftWheel.rpm * GearRatio[j] * DifferentialRatio > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }

            }

            CurrentGear = AppropriateGear;
        }
    }

    /// <summary>
    /// GoPlayGO is looked up on each Update, so a Play-tagged object must exist when this runs; the
    /// scene named buildings loads five seconds later.
    /// </summary>
    public virtual IEnumerator GoPlay()
    {
        ((NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent))).enabled = true;
        ((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).destination = GoPlayGO.transform.position;
        inputTorque = 1;
        yield return new WaitForSeconds(5);
        Application.LoadLevel("buildings");
    }
    public virtual IEnumerator GoGarage()
    {
        ((NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent))).enabled = true;
        ((NavMeshAgent)GetComponent(typeof(NavMeshAgent))).destination = GoGarageGO.transform.position;
        inputTorque = 1;
        yield return new WaitForSeconds(5);
        Application.LoadLevel(1);
    }  
    
    public virtual void Main()
    {
    }
}
