/*
 * Rotates the object each frame by rotationSpeedX, rotationSpeedY and rotationSpeedZ in degrees
 * per second, 90 about X by default.
 */
using UnityEngine;

public class rotateThis : MonoBehaviour {
	
	public float	rotationSpeedX = 90;
	public float	rotationSpeedY;
	public float	rotationSpeedZ;
		
	public Vector3	rotationVector = new Vector3(90, 0, 0);
	
	public void Update () {	
		
		transform.Rotate(new Vector3(
		rotationSpeedX, 
		rotationSpeedY, 
		rotationSpeedZ )*Time.deltaTime);
	}
}
