/*
 * Spins a fuel pickup at 270 degrees per second about Y. A player touching it sets FuelValue to
 * 164, sets StaticBlink and destroys the pickup.
 */
using UnityEngine;

public class FuelRotate : MonoBehaviour {
	
	public void Start () {
	}
	
	public void Update () {
		transform.Rotate (0 , 90 * Time.deltaTime * 3 , 0);
	}
	
	public void OnTriggerEnter (Collider other) {
	if (other.collider.tag == "Player"){
		
	   other.transform.root.SendMessage("PlayFuelCollectSound");
	   PlayerCar_Script1.FuelValue = 164;
	    GUIElements.StaticBlink = true;
	    Destroy (this.gameObject , 0);
		}
	}
}
