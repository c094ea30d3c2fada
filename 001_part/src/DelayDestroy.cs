/*
 * As a coroutine, Start destroys this GameObject TimeToDestroy seconds after it begins.
 */
using UnityEngine;
using System.Collections;

public class DelayDestroy : MonoBehaviour {

	public int TimeToDestroy = 10;

	public IEnumerator Start (){
		yield return new WaitForSeconds (TimeToDestroy);
		Destroy (this.gameObject);
	}

	public void Update (){

	}

}
