using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f ;
	
	
	void  Start (){
		// With no object tagged Player yet, Update finds one later.
		GameObject player = GameObject.FindWithTag("Player");
		if (player)
			target = player.transform;
		PlayerPrefs.SetString("Road", "Road_Start");
	}
	
	/// <summary>
	/// LateUpdate runs after the car has moved this frame, so the camera follows without lagging a
	/// frame.
	/// </summary>
	void  LateUpdate (){
		// Early out if we don't have a target
		if (!target)
			return;
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
	
		// The damping times the frame time is the fraction of the gap closed per frame, e.g. 3 *
		// 0.02 = 0.06. LerpAngle turns the short way across 0/360.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only the yaw is used, so the car's pitch and roll never tilt the offset.
		transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		// Always look at the target
		transform.LookAt (target);
	}
	
	void Update()
	{
		if( target == null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			if (player)
				target = player.transform;
		}
	}
}
