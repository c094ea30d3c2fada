/*
 * Start does nothing, and Update only reads the touch count and the r key.
 */
using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour {

	public virtual void Start (  )  {
	}




	public virtual void Update (  )  {
		if (Input.touchCount != 1 && Input.GetKey("r")) {
		}
	}


}
