/*
 * Defines empty Start, Update and NOSup methods, so a NOSup message reaching this object does
 * nothing here.
 */
using UnityEngine;

[System.Serializable]
public class NOSGot : MonoBehaviour {

	public virtual void Start (  )  {
	}




	public virtual void Update (  )  {
	}




	public virtual void NOSup (  )  {
	}


}
