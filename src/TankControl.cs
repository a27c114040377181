/*
 * Drives a tank from the horizontal axis by powering every WheelJoint2D on this object; Start
 * collects the joints once.
 */
using UnityEngine;

public class TankControl : MonoBehaviour {

    public float speed;
    public WheelJoint2D[] wheels;

    void Start () {
        wheels = gameObject.GetComponents<WheelJoint2D>();
    }

    void Update () {
        // Dead zone: only input beyond ±0.8 drives the wheels. Below that the motors turn off and
        // the wheels roll freely.
        if (Input.GetAxis("Horizontal") < -0.8 || Input.GetAxis("Horizontal") > 0.8) {
            foreach (WheelJoint2D wheel in wheels) {
                // JointMotor2D is a struct, so it is copied, changed and assigned back for the
                // change to take effect. Speed is negated, so positive input gives a negative
                // motor speed.
                JointMotor2D motor = wheel.motor;
                motor.motorSpeed = (speed * Input.GetAxis("Horizontal")) * -1;
                wheel.motor = motor;
                wheel.useMotor = true;
            }
        } else {
            foreach (WheelJoint2D wheel in wheels) {
                JointMotor2D motor = wheel.motor;
                motor.motorSpeed = 0;
                wheel.motor = motor;
                wheel.useMotor = false;
            }
        }
    }
}
