/*
 * At Start, multiplies the legacy particleEmitter's sizes and velocities by particleScale. A value
 * of 2 doubles particle size and speed.
 */
using UnityEngine;

public class ParticleScale : MonoBehaviour {
	
	public float particleScale = 1;
	
	public void Start () {
		particleEmitter.minSize *= particleScale;
		particleEmitter.maxSize *= particleScale;
		particleEmitter.worldVelocity *= particleScale;
		particleEmitter.localVelocity *= particleScale;
		particleEmitter.rndVelocity *= particleScale;
		particleEmitter.angularVelocity *= particleScale;
		particleEmitter.rndAngularVelocity *= particleScale;
	}
	
	public void Update () {
	}
}
