/*
 * Spins the coin 270 degrees a second about y, and a Player-tagged collider sets off the pickup
 * sound, one counted coin and its removal.
 */
using UnityEngine;

[System.Serializable]
public class CoinRotate : MonoBehaviour {

	public virtual void Start (  )  {
	}




	public virtual void Update (  )  {
		transform.Rotate( 0,90 * Time.deltaTime *3 , 0);
	}




	public virtual void OnTriggerEnter ( Collider other  )  {
		if (other.collider.tag == "Player") {
			other.transform.root.SendMessage( "PlayCoinCollectSound" );
			ScoreSystem.currentCoins++;
			Destroy( gameObject , 0 );
		}
	}


}
