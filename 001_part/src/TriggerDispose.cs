/*
 * Destroys the game object of any collider entering this trigger, whatever its tag.
 */
using UnityEngine;
[System.Serializable]
public class TriggerDispose : MonoBehaviour {
	public virtual  void  Start (){
	}
	public virtual  void  Update (){
	}
	public virtual  void  OnTriggerEnter ( Collider  other  ){
		Destroy ( other.gameObject );
	}
}
