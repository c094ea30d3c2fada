/*
 * Every frame this copies the radius, suspension travel, spring stiffness and damper fields onto
 * four wheel colliders, so changes to these fields apply on the next frame. Front wheels get
 * springForceFront, rear wheels get springForceRear, and all four share the same radius, travel
 * and damper.
 */
using UnityEngine;

[System.Serializable]
public class WheelSuspension_Script : MonoBehaviour {
	/// <summary>
	/// All four colliders must be assigned, because Update uses each of them without a null check.
	/// </summary>
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float wheelRadius = 0.33f;
	public float springLength = 0.1f;
	public float damperForce = 50;
	public float springForceFront = 8500;
	public float springForceRear = 5500;
	//Да это не лучшая практика, делать геттеры и сеттеры внутри методов, но работает и ладно.
	public void Update (){
		FrontLeftWheel.radius = wheelRadius;
		//Радиус
		FrontLeftWheel.suspensionDistance = springLength;
		//Дистанция отскока
		//Крутость затпружинки
		var suspensionSpring = FrontLeftWheel.suspensionSpring;
		// suspensionSpring is a struct, so the code edits a copy and assigns it back. Editing the
		// copy alone would not change the collider.
		suspensionSpring.spring = springForceFront;
		FrontLeftWheel.suspensionSpring = suspensionSpring;
		//Насколько пруживающх прожимать назад.
		suspensionSpring = FrontLeftWheel.suspensionSpring;
		// The spring is read again here, so the stiffness written just above is kept when the
		// damper is set.
		suspensionSpring.damper = damperForce;
		FrontLeftWheel.suspensionSpring = suspensionSpring;
		FrontRightWheel.radius = wheelRadius;
		FrontRightWheel.suspensionDistance = springLength;
		suspensionSpring = FrontRightWheel.suspensionSpring;
		suspensionSpring.spring = springForceFront;
		FrontRightWheel.suspensionSpring = suspensionSpring;
		suspensionSpring = FrontRightWheel.suspensionSpring;
		suspensionSpring.damper = damperForce;
		FrontRightWheel.suspensionSpring = suspensionSpring;
		BackLeftWheel.radius = wheelRadius;
		BackLeftWheel.suspensionDistance = springLength;
		suspensionSpring = BackLeftWheel.suspensionSpring;
		// The rear wheels use springForceRear. With the defaults, that is 5500 against 8500 at the
		// front, so the rear is softer.
		suspensionSpring.spring = springForceRear;
		BackLeftWheel.suspensionSpring = suspensionSpring;
		suspensionSpring = BackLeftWheel.suspensionSpring;
		suspensionSpring.damper = damperForce;
		BackLeftWheel.suspensionSpring = suspensionSpring;
		BackRightWheel.radius = wheelRadius;
		BackRightWheel.suspensionDistance = springLength;
		suspensionSpring = BackRightWheel.suspensionSpring;
		suspensionSpring.spring = springForceRear;
		BackRightWheel.suspensionSpring = suspensionSpring;
		suspensionSpring = BackRightWheel.suspensionSpring;
		suspensionSpring.damper = damperForce;
		BackRightWheel.suspensionSpring = suspensionSpring;
	}
}
