using UnityEngine;

[System.Serializable]
public class WheelSuspension_Script : MonoBehaviour {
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
		var springForce = springForceFront;
		//Крутость затпружинки
		var suspensionSpring = FrontLeftWheel.suspensionSpring;
		// suspensionSpring is a struct copy, so each change must be assigned back to the wheel or
		// it is lost.
		suspensionSpring.spring = springForce;
		FrontLeftWheel.suspensionSpring = suspensionSpring;
		var damping = damperForce;
		//Насколько пруживающх прожимать назад.
		suspensionSpring = FrontLeftWheel.suspensionSpring;
		suspensionSpring.damper = damping;
		FrontLeftWheel.suspensionSpring = suspensionSpring;
		FrontRightWheel.radius = wheelRadius;
		FrontRightWheel.suspensionDistance = springLength;
		springForce = springForceFront;
		suspensionSpring = FrontRightWheel.suspensionSpring;
		suspensionSpring.spring = springForce;
		FrontRightWheel.suspensionSpring = suspensionSpring;
		damping = damperForce;
		suspensionSpring = FrontRightWheel.suspensionSpring;
		suspensionSpring.damper = damping;
		FrontRightWheel.suspensionSpring = suspensionSpring;
		BackLeftWheel.radius = wheelRadius;
		BackLeftWheel.suspensionDistance = springLength;
		// From here on the rear wheels use the rear spring value.
		springForce = springForceRear;
		suspensionSpring = BackLeftWheel.suspensionSpring;
		suspensionSpring.spring = springForce;
		BackLeftWheel.suspensionSpring = suspensionSpring;
		damping = damperForce;
		suspensionSpring = BackLeftWheel.suspensionSpring;
		suspensionSpring.damper = damping;
		BackLeftWheel.suspensionSpring = suspensionSpring;
		BackRightWheel.radius = wheelRadius;
		BackRightWheel.suspensionDistance = springLength;
		springForce = springForceRear;
		suspensionSpring = BackRightWheel.suspensionSpring;
		suspensionSpring.spring = springForce;
		BackRightWheel.suspensionSpring = suspensionSpring;
		damping = damperForce;
		suspensionSpring = BackRightWheel.suspensionSpring;
		suspensionSpring.damper = damping;
		BackRightWheel.suspensionSpring = suspensionSpring;
	}
}
