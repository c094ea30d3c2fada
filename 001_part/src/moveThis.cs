/*
 * Moves the object along its local axes each frame at the translation speeds, given in units per
 * second.
 */
using UnityEngine;

public class moveThis : MonoBehaviour {

	public float	translationSpeedX;
	public float	translationSpeedY = 1;
	public float	translationSpeedZ;
		
	public void Update () {
		
		transform.Translate( new Vector3(
		translationSpeedX, 
		translationSpeedY, 
		translationSpeedZ ) * Time.deltaTime);
	}
}
