/*
 * Spins the object about its Z axis at -45 degrees per second.
 */
using UnityEngine;

public class CarRotate : MonoBehaviour {
	
	public void Start () {
	}
	
	public void Update () {
		
		transform.Rotate (0, 0 , (-90 * Time.deltaTime * 0.5f));
	}
}
