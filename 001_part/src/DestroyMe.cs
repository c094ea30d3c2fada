/*
 * Destroys any object tagged TrafficCar that enters this object's trigger.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour {
		
	public void Start () {
	}

	public void Update () {
	}
	
	public void OnTriggerEnter (Collider other) {
	
	if (other.collider.tag == "TrafficCar")	
	  Destroy (other.gameObject);
	}
}
