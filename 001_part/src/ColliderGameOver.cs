/*
 * When the player enters this trigger, it sends ApplyDamage to the player's root object. A
 * TrafficCar also plays a blast sound, shows its explosion and destroys its root after one second.
 * DamageApply blocks repeat hits for half a second, and Sheildenabled blocks them while it is set.
 */
using UnityEngine;
using System.Collections;

public class ColliderGameOver : MonoBehaviour {
	
	public GameObject  BlastExplosion;
	public AudioClip BlastSound;
	public AudioSource	MyAudioSource;
	
	public bool DamageApply = false;
	public bool Sheildenabled = false;
		
	public void Start () {
		 // Each time this object starts, the saved GameOverByHealth flag is reset to NO.
		 PlayerPrefs.SetString("GameOverByHealth","NO");
	}
		
	public IEnumerator WaitApplyingDamage  () {
	 yield return new WaitForSeconds (0.5f);
     DamageApply = false;
	 Debug.Log ("DamageApply = "+DamageApply);
		
	}
	
	public void OnTriggerEnter (Collider other) {			
		if (other.collider.tag == "Player" && DamageApply == false && Sheildenabled == false )
		{						
			// DamageApply is set before the coroutine starts, so any other hit in the next 0.5
			// seconds is ignored.
			DamageApply = true;
			Debug.Log ("DamageApply = "+DamageApply);
			StartCoroutine (WaitApplyingDamage ());
			other.gameObject.transform.root.SendMessage("ApplyDamage");
			
			if (this.transform.tag == "TrafficCar"){
              MyAudioSource.PlayOneShot(BlastSound);
			  BlastExplosion.SetActive(true);	
			 Destroy (this.transform.root.gameObject,1);			
			}
      }
	}
		
		
    public  IEnumerator WaitForDestory()
	{
		yield return new WaitForSeconds(1);
         Debug.Log ("DamageApply = "+DamageApply);
	}
}
