/*
 * Once more than delay seconds of updates have passed, sets activateThis active on every frame.
 */
using UnityEngine;

public class activateWithDelay : MonoBehaviour {

	public GameObject activateThis;
	public float delay = 2;
	private float delayTime;
	
	public void Update () {
		
		delayTime += Time.deltaTime;
				
		if (delayTime > delay)
			activateThis.SetActive(true);		
	}
}
