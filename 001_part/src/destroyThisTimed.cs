/*
 * Schedules this GameObject's destruction destroyTime seconds after Start.
 */
using UnityEngine;

public class destroyThisTimed : MonoBehaviour {

	
	public float destroyTime = 5;
	
	public void Start () {
		Destroy (gameObject, destroyTime);
	}
	
	public void Update () {
	
	}
}
