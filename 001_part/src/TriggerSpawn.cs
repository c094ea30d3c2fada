/*
 * Recycles MenuTraffic objects: each one entering this trigger asks Spawnpoint to spawn another,
 * then is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class TriggerSpawn : MonoBehaviour {
	/// <summary>
	/// Object whose components receive the Spawn message.
	/// </summary>
	public  GameObject  Spawnpoint ;
	public virtual  void  Start (){
	}
	public virtual  void  Update (){
	}
	public virtual  void  OnTriggerEnter ( Collider  other  ){
		if( other.collider.tag == "MenuTraffic" ) {
			Spawnpoint.SendMessage ( "Spawn" );
			Destroy ( other.gameObject );
		}
	}
}
