/*
 * When DisposeMe is started as a coroutine, it destroys this GameObject after 22 seconds.
 */
using UnityEngine;
using System.Collections;

public class Dispose : MonoBehaviour {

	public void Start () {		
	}
	
	public void Update () {		
		
	}

	public IEnumerator DisposeMe () {
		
		yield return new WaitForSeconds (22);
		Destroy (this.gameObject);
	}
}
