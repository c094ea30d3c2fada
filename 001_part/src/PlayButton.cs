/*
 * Turns taps into messages. For each touch that began this frame and whose ray from the main
 * camera hits a collider tagged with the Button string, Action sends functionname to PlayerCar.
 */
using UnityEngine;

[System.Serializable]
public class PlayButton : MonoBehaviour {

	public string Level = "";
	public string Button = "";
	public GameObject PlayerCar;
	public string functionname = "";


	public virtual void Start (  )  {
	}




	public virtual void Update (  )  {
		RaycastHit hit = new RaycastHit();
		foreach(Touch myTouch in Input.touches)
		{
			Ray ray = Camera.main.ScreenPointToRay( new Vector3( myTouch.position.x , myTouch.position.y , 0 ) );
			if( Physics.Raycast(ray,out hit) && hit.collider.tag==Button && myTouch.phase==TouchPhase.Began )
			{
				Action();
			}
		}
	}




	public virtual void Action (  )  {
		PlayerCar.SendMessage( functionname );
	}


}
