/*
 * Drives the player's car. Start and every Update set the centre of mass from COMX, COMY and COMZ.
 * Update then turns front wheel speed into a clamped engine RPM, shifts gears, sets the engine
 * sound pitch, applies motor torque to all four wheels and steers from the accelerometer. On
 * Android the back key quits instead, and that frame skips all driving. ShiftGears reads the
 * EngineRPM computed just before it.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float[] GearRatio ;
	public float DifferentialRatio  = 3.21f;
	public int CurrentGear = 0 ;
	public float EngineTorque  = 600.0f;
	public float MaxEngineRPM  = 7000.0f;
	public float MinEngineRPM  = 1000.0f;
	public float EngineRPM = 0.0f;
	public bool controlEnable;
	public float COMX = 0f;
	public float COMY = -0.2f;
	public float COMZ = 0.5f;
	

	/// <summary>
	/// Each axis is written separately, reading the centre back each time so earlier writes are
	/// kept.
	/// </summary>
	public virtual void Start (  )  {
		Vector3 CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.x = COMX;
		rigidbody.centerOfMass = CentreOfMass;
		CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.y = COMY;
		rigidbody.centerOfMass = CentreOfMass;
		CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.z = COMZ;
		rigidbody.centerOfMass = CentreOfMass;
	}




	public virtual void Update (  )  {
		
		//works Only When Using ANDROID
		if(Application.platform == RuntimePlatform.Android &&  Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}

		else
		{



		// Reapplying this each frame lets COMX, COMY and COMZ take effect when changed during
		// play.
		Vector3 CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.x = COMX;
		rigidbody.centerOfMass = CentreOfMass;
		CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.y = COMY;
		rigidbody.centerOfMass = CentreOfMass;
		CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.z = COMZ;
		rigidbody.centerOfMass = CentreOfMass;
		
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		// Abs counts reverse wheel spin as positive, and the result is clamped to 0..MaxEngineRPM.
		// For example, 250 rpm * 3.0 * 3.21 = 2407.5.
		EngineRPM = Mathf.Abs((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2.0f) * GearRatio[CurrentGear] * DifferentialRatio;
		if(EngineRPM>MaxEngineRPM)
			EngineRPM = MaxEngineRPM;
		
		if(EngineRPM<0)
			EngineRPM = 0;
		
		ShiftGears();
		
		//Pitch Audio
		audio.pitch = (Mathf.Abs(EngineRPM / MaxEngineRPM))+0.5f;
		// Pitch runs from 0.5 at zero RPM to 1.5 at MaxEngineRPM; for example, 3500 of 7000 gives
		// 1.0.
		if(audio.pitch> 1.5f)
			audio.pitch = 1.5f;
		
		// Torque takes no input and is multiplied by the gear ratio. With a ratio of 1 it is -(600
		// * 3.21 * 100) = -192600.
		FrontLeftWheel.motorTorque = -EngineTorque * GearRatio[CurrentGear] * DifferentialRatio * 100;
		FrontRightWheel.motorTorque = -EngineTorque * GearRatio[CurrentGear] * DifferentialRatio * 100;
		
		BackLeftWheel.motorTorque = FrontLeftWheel.motorTorque;
		BackRightWheel.motorTorque = FrontRightWheel.motorTorque;
		
		// A sideways tilt of 1 g gives 20 degrees, shared by both front wheels.
		FrontLeftWheel.steerAngle = 20 * Input.acceleration.x;		// Using Accelerometer Control
		FrontRightWheel.steerAngle = 20 * Input.acceleration.x;
		
		}
	}




	/// <summary>
	/// Same search as the traffic car but uses the mean absolute rpm of both back wheels. If no
	/// gear fits, the current gear is kept.
	/// </summary>
	public virtual void ShiftGears (  )  {
		int gear;
		if (EngineRPM >= MaxEngineRPM) {
			gear = CurrentGear;
			
			for (int i = 0; i < GearRatio.Length; i++) {
				if (  Mathf.Abs((BackLeftWheel.rpm + BackRightWheel.rpm) / 2.0f) * GearRatio[i] * DifferentialRatio < MaxEngineRPM) {
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
		
		if (EngineRPM <= MinEngineRPM) {
			gear = CurrentGear;
			
			for (int i = GearRatio.Length - 1; i >= 0; i--) {
				if (Mathf.Abs((BackLeftWheel.rpm + BackRightWheel.rpm) / 2.0f) * GearRatio[i] * DifferentialRatio > MinEngineRPM) {
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
	}


}
