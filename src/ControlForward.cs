/*
 * Drives every WheelJoint2D on this object by setting each motor's speed to the saved upgrade
 * speed times the negated horizontal input, read every frame.
 */
using UnityEngine;
using CnControls;

public class ControlForward : MonoBehaviour {
	public float speed;
	
	public int tankNumber;
	public string updateName;

	public WheelJoint2D[] wheels;
	
	
	void Awake () { 
		wheels = gameObject.GetComponents<WheelJoint2D>();
		speed = PlayerPrefs.GetFloat(tankNumber + updateName + "Update");
	}

	void Update () {
		foreach (WheelJoint2D wheel in wheels) {
			JointMotor2D wheelSpin = wheel.motor;
			wheelSpin.motorSpeed = speed * CnInputManager.GetAxis ("Horizontal") * -1;
			wheel.motor = wheelSpin;
		wheel.useMotor = true;
		}
	}
}
