/*
 * Drives a traffic car. Each frame, Update works out a lane from the z position, may start the
 * Changelane coroutine at random, and casts side rays to flag nearby cars or colliders. It then
 * turns wheel speed into engine RPM, a gear and motor torque. ShiftGears reads the EngineRPM that
 * Update has just computed, so it must run after that line. The once flag is shared between Update
 * and Changelane and keeps a single lane change running. GetWaypoints fills the array that
 * NavigateTowardsWaypoint indexes, so it has to run first; NavigateTowardsWaypoint sets
 * inputTorque, which scales the motor torque in Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AICar_Script : MonoBehaviour {

	/// <summary>
	/// Redrawn every frame by Random.Range(0, 15), an integer from 0 to 14. A value of 6 starts a
	/// lane change, so on average one frame in fifteen tries one.
	/// </summary>
	public int randomValue;
	/// <summary>
	/// Written straight to both front wheels' steerAngle every frame, in degrees.
	/// </summary>
	public int CheckSteer;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public bool once = false;
	public bool isOnLeft = false;
	public bool isOnRight = false;
	public float TurnSpeed = 0.5f;
	public float LeftRayRange = 5f;
	public float RightRayRange = 5f;
	public float BackRayRange = 5f;
	/// <summary>
	/// Indexed by CurrentGear in Update and ShiftGears, so it needs at least one entry or the RPM
	/// line throws.
	/// </summary>
	public float[] GearRatio ;
	public float DifferentialRatio = 3.1f;
	public int CurrentGear = 0;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float EngineRPM = 0.0f;
	public GameObject waypointContainer;
	/// <summary>
	/// Filled by GetWaypoints and indexed with currentWaypoint, which wraps back to 0 at the end.
	/// </summary>
	private Transform[] waypoints;
	private int currentWaypoint = 0;
	private float inputSteer = 0.0f;
	public float inputTorque = 0.0f;
	/// <summary>
	/// Set to 1, 2 or 3 from the z position in Update and changed by Changelane. Outside z -12 to 4
	/// it keeps its last value.
	/// </summary>
	public int lane;
	public float lanePos;
	
	/// <summary>
	/// Sets the centre of mass to y -0.45 and z -0.25, reading it back between writes so the other
	/// axes keep their values. A low centre of mass makes the body less prone to tipping.
	/// </summary>
	public virtual void Start (  )  {
		
		
		Vector3 CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.y = -0.45f;
		rigidbody.centerOfMass = CentreOfMass;
		
		CentreOfMass = rigidbody.centerOfMass;
		CentreOfMass.z = -0.25f;
		rigidbody.centerOfMass = CentreOfMass;
	}
	
	
	
	
	public virtual void Update (  )  {
		#region my code
		
		
		// The bands are checked in turn: z 0..4 is lane 1, below 0 down to -8 is lane 2, and below
		// -8 down to -12 is lane 3. For example, z = -3 gives lane 2 and lanePos -4.
		if (transform.position.z <= 4 && transform.position.z >= 0) 
		{
			lane = 1;
			lanePos = 4;
		}

		if (transform.position.z < 0 && transform.position.z >= -8) {
			lane = 2;
			lanePos = -4;
		}

		if (transform.position.z < -8 && transform.position.z >= -12) {
			lane = 3;
			lanePos = -12;
		}
		randomValue = Random.Range ( 0 , 15 );

		// once is set while a lane change runs, so only one runs at a time.
		if (randomValue ==  6 && !once) 
		{
			once = true;
			StartCoroutine ( Changelane( ) );
		}

		// Side directions in world space, scaled by range. Raycast also takes the range as its
		// maximum distance, so farther hits are not reported.
		Vector3 left = transform.TransformDirection (Vector3.left) * LeftRayRange;
		Vector3 right = transform.TransformDirection (Vector3.right) * RightRayRange;
		RaycastHit hit = new RaycastHit();
		
		// A hit tagged TrafficCar or Colliders within range sets the flag. Any other hit, or no
		// hit, clears it, so the flag reflects only this frame.
		if(Physics.Raycast(transform.position , left , out hit, LeftRayRange ) )
		{
			if(hit.collider.gameObject.tag == "TrafficCar" || hit.collider.gameObject.tag == "Colliders" )
			{
				
				isOnLeft =true;
			}
			else
			{
				isOnLeft =false;
			}
		}
		else
		{
			isOnLeft =false;
		}
		
		if(Physics.Raycast(transform.position , right , out hit, RightRayRange ) )
		{
			if(hit.collider.gameObject.tag == "TrafficCar" || hit.collider.gameObject.tag == "Colliders" )
			{
				
				isOnRight =true;
			}
			else
			{
				isOnRight = false;
			}
		}
		else
		{
			isOnRight = false;
		}
		#endregion
		
		// Mean front wheel rpm times gear and differential. For example, 200 rpm in a gear of 2.0
		// gives 200 * 2.0 * 3.1 = 1240.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2.0f) * GearRatio[CurrentGear] * DifferentialRatio;
		ShiftGears();

		// Drag grows with speed; at 50 units per second it is 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		
		// Torque is divided by the gear ratio, then scaled by the differential and inputTorque, so
		// an inputTorque of 0 applies no drive. All four wheels get this same value.
		FrontLeftWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * DifferentialRatio * inputTorque;
		FrontRightWheel.motorTorque = -EngineTorque / GearRatio[CurrentGear] * DifferentialRatio *  inputTorque;
		
		BackLeftWheel.motorTorque = FrontLeftWheel.motorTorque;
		BackRightWheel.motorTorque = FrontRightWheel.motorTorque;
		
		
		FrontLeftWheel.steerAngle = CheckSteer;
		FrontRightWheel.steerAngle = CheckSteer;
	}
	
	
	
	
	/// <summary>
	/// At or above max RPM, picks the lowest gear that brings back-left wheel RPM under the max. At
	/// or below min RPM, picks the highest gear that keeps it over the min. If no gear fits,
	/// CurrentGear stays unchanged.
	/// </summary>
	public virtual void ShiftGears (  )  {
		int gear;
		if (EngineRPM >= MaxEngineRPM) {
			gear = CurrentGear;
			
			for (int i = 0; i < GearRatio.Length; i++) {
				if (BackLeftWheel.rpm * GearRatio[i] * DifferentialRatio < MaxEngineRPM) {
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
		
		if (EngineRPM <= MinEngineRPM) {
			gear = CurrentGear;
			
			for (int i = GearRatio.Length - 1; i >= 0; i--) {
				if (BackLeftWheel.rpm * GearRatio[i] * DifferentialRatio > MinEngineRPM) {
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
	}
	
	
	
	
	/// <summary>
	/// Copies every child transform except the container itself into waypoints, packed from index
	/// 0.
	/// </summary>
	public virtual void GetWaypoints (  )  {
		Transform[] pathTransforms = waypointContainer.GetComponentsInChildren<Transform>();
		waypoints = waypointContainer.GetComponentsInChildren<Transform>();
		var i = 0;
		foreach (var path in pathTransforms) {
			if (path != waypointContainer.transform) {
				waypoints[i] = path;
				i++;
			}
		}
	}
	
	
	
	
	public virtual void NavigateTowardsWaypoint (  )  {
		// The target is moved to the car's own height, then into local space, so x is the sideways
		// offset and z the distance ahead.
		Vector3  relativeVec = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x,transform.position.y , waypoints[currentWaypoint].position.z ));
		// Steer is the sideways share of the direction to the target, and torque is the forward
		// share minus that. A target 10 right and 10 ahead gives steer 0.707 and torque 0.707 -
		// 0.707 = 0.
		inputSteer = relativeVec.x / relativeVec.magnitude;
		if(Mathf.Abs(inputSteer) < 1)
			inputTorque = relativeVec.z / relativeVec.magnitude - Mathf.Abs(inputSteer);
		else
			inputTorque = 0;
		// Within 30 units the next waypoint is taken, wrapping to the first after the last.
		if (relativeVec.magnitude < 30) {
			currentWaypoint++;
			if (currentWaypoint >= waypoints.Length) {
				currentWaypoint = 0;
			}
		}
	}

	
	
	public virtual void OnDrawGizmosSelected (  )  {
		Gizmos.color = Color.yellow;
		Gizmos.DrawRay (transform.position, Vector3.forward * LeftRayRange);
		Gizmos.color = Color.red;
		Gizmos.DrawRay (transform.position, Vector3.back * RightRayRange);
	}
	
	
	
	public virtual void FixedUpdate (  )  {
	}
	
	
	
	/// <summary>
	/// Each lane branch nudges the rotation, waits, then checks the z position and the side-ray
	/// flags. Because lane may change inside one branch, a later branch can run in the same call;
	/// lane 1 can fall through to lane 2. Clearing once at the end lets Update start another
	/// change.
	/// </summary>
	public virtual IEnumerator Changelane (  )  {
		
		if (lane ==1) 
		{
			// Turns by 10 degrees times deltaTime, a small one-frame turn; the wait then lets the
			// car drive on that heading.
			transform.Rotate(0 , 10f  * Time.deltaTime , 0);
			yield return new WaitForSeconds(1.0f);
			
			if(transform.position.z <= 0 )
			{
				transform.rotation = Quaternion.Lerp( transform.rotation , Quaternion.identity , Time.deltaTime * 0.35f );
				lane = 2;
			}
			
			// A car detected on the right snaps the heading to 90 degrees about y.
			if(isOnRight)
			{
				transform.rotation = Quaternion.Euler(0,90,0);
			}
		}
		
		if (lane ==2 ) 
		{
			transform.Rotate(0 , -10f  * Time.deltaTime , 0);
			yield return new WaitForSeconds(1.2f);
			if(transform.position.z >= 1 )
			{
				transform.rotation = Quaternion.Lerp( transform.rotation , Quaternion.Euler(0,98,0)  , Time.deltaTime * 2 );
				yield return new WaitForSeconds(0.5f);
				
				// After the half-second wait the heading is fixed at exactly 90 degrees, the same
				// heading used when a side ray hits.
				transform.rotation = Quaternion.Euler(0,90,0);
				lane = 1;
			}
			if(isOnRight || isOnLeft)
			{
				transform.rotation = Quaternion.Euler(0,90,0);
			}
		}
		
		if (lane ==3 ) 
		{
			transform.Rotate(0 , -10f  * Time.deltaTime , 0);
			yield return new WaitForSeconds(1.2f);
			if(transform.position.z >= -5 )
			{
				transform.rotation = Quaternion.Lerp( transform.rotation , Quaternion.Euler(0,98,0)  , Time.deltaTime * 2 );
				yield return new WaitForSeconds(0.5f);
				
				transform.rotation = Quaternion.Euler(0,90,0);
				lane = 3;
			}
			
			if(isOnRight || isOnLeft)
			{
				transform.rotation = Quaternion.Euler(0,90,0);
			}
		}
		once = false;
	}


}
