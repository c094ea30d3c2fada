/*
 * Moves an object with per-axis speeds, where a constant force speeds them up and dampening scales
 * them. A growing gravity term moves the object in world space. Start adds random spread to the
 * forces and speeds. Update then zeroes tiny speeds, adds force, dampens and translates.
 */
using UnityEngine;

public class moveThisAdvanced : MonoBehaviour {

	public float	translationSpeedX;
	public float	translationSpeedY = 1;
	public float	translationSpeedZ;
	
	public float 	translationSpeedXRnd;
	public float	translationSpeedYRnd;
	public float	translationSpeedZRnd;
	
	public float	forceX;
	public float	forceY;
	public float	forceZ;
	
	public float	forceXRnd;
	public float	forceYRnd;
	public float	forceZRnd;
		
	public float	gravity = -10;
		
	public float	dampening = 1;
	private float	dampeningTargetAtNextSecond;
	private float	dampeningTime;
	public float 	speedTreshold = 0.001f;
	
	private float	gravityAdd;
	
	public void Start () {
		
		// The spread is centred on zero, so with forceXRnd 4, forceX gains a value between -2 and
		// 2.
		forceX += Random.value * forceXRnd - forceXRnd/2;
		forceY += Random.value * forceYRnd - forceYRnd/2;
		forceZ += Random.value * forceZRnd - forceZRnd/2;

		translationSpeedX += translationSpeedXRnd * Random.value - translationSpeedXRnd/2;
		translationSpeedY += translationSpeedYRnd * Random.value - translationSpeedYRnd/2;
		translationSpeedZ += translationSpeedZRnd * Random.value - translationSpeedZRnd/2;
		
	}
	
	public void Update () {
				
		// Speeds below speedTreshold become zero before force is added, so with no force a decayed
		// axis stops.
		if (!(Mathf.Abs(translationSpeedX) >= speedTreshold)) translationSpeedX = 0;
		if (!(Mathf.Abs(translationSpeedY) >= speedTreshold)) translationSpeedY = 0;
		if (!(Mathf.Abs(translationSpeedZ) >= speedTreshold)) translationSpeedZ = 0;
		
		translationSpeedX += Time.deltaTime * forceX;
		translationSpeedY += Time.deltaTime * forceY;
		translationSpeedZ += Time.deltaTime * forceZ;
		
		dampeningTime += Time.deltaTime;
		
		// dampeningTime only grows, so after one second Lerp's clamped t is 1. From then on, each
		// speed is simply multiplied by dampening every frame.
		dampeningTargetAtNextSecond = translationSpeedX * dampening;
		translationSpeedX = Mathf.Lerp(
		translationSpeedX, 
		dampeningTargetAtNextSecond, 
		dampeningTime);

		dampeningTargetAtNextSecond = translationSpeedY * dampening;
		translationSpeedY = Mathf.Lerp(
		translationSpeedY, 
		dampeningTargetAtNextSecond, 
		dampeningTime);

		dampeningTargetAtNextSecond = translationSpeedZ * dampening;
		translationSpeedZ = Mathf.Lerp(
		translationSpeedZ, 
		dampeningTargetAtNextSecond, 
		dampeningTime);		
		

		transform.Translate( new Vector3(
		translationSpeedX, 
		translationSpeedY, 
		translationSpeedZ ) * Time.deltaTime);
		
		// gravityAdd builds up velocity, reaching -10 after one second with the defaults. It moves
		// the object along world Y whatever its rotation.
		gravityAdd += gravity * Time.deltaTime;
		
		transform.Translate(new Vector3(
		0,
		gravityAdd,
		0)*Time.deltaTime,
		Space.World);
		
	}
}
