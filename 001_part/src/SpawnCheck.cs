/*
 * When the object named Main Camera comes within 250 units, this places one copy of Road at pos
 * and sends DisposeMe to Road.
 */
using UnityEngine;
[System.Serializable]
public class SpawnCheck : MonoBehaviour {
	public  Transform target;
	public  int DontComeClose = 4;
	public GameObject Road;
	public Transform pos;
	public bool onetime;
	
	void Start (){
		target = GameObject.Find("Main Camera").transform;
	}
	
	void Update (){
		var d = (target.position - transform.position).magnitude;
		Debug.Log(d.ToString());
		
		if(d <= 250 && !onetime)
		{
			Now();
			onetime = true;
			Road.SendMessage("DisposeMe");
		}
	}

	public void Now() {
        Instantiate(Road, pos.position, pos.rotation);
    }
}
