/*
 * Drives a four-wheeled Rigidbody from the Vertical and Horizontal input axes: the rear wheels get
 * motor torque and the front wheels steer. Start lowers the center of mass once.
 */
using System;
using UnityEngine;

[Serializable]
public class CarController : MonoBehaviour {
    public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelRL;
    public WheelCollider WheelRR;
    public float maxTorque;

    public CarController() {
        this.maxTorque = 50;
    }

    public void Start() {
        float centerHeight = -0.8f;
        // Only the height changes; x and z keep their computed values.
        Vector3 centerOfMass = GetComponent<Rigidbody>().centerOfMass;
        GetComponent<Rigidbody>().centerOfMass = new Vector3(centerOfMass.x, centerHeight, centerOfMass.z);
    }

    public void FixedUpdate() {
        // Torque is negated, so a Vertical input of 1 gives -50 with the default maxTorque.
        this.WheelRR.motorTorque = -this.maxTorque * Input.GetAxis("Vertical");
        this.WheelRL.motorTorque = -this.maxTorque * Input.GetAxis("Vertical");
        // The front wheels steer at most 10 degrees either way.
        this.WheelFL.steerAngle = 10 * Input.GetAxis("Horizontal");
        this.WheelFR.steerAngle = 10 * Input.GetAxis("Horizontal");
    }
}
