/*
 * Drives one simulated frame from command-line numbers and prints the car and camera state before
 * and after it. The arguments become Input axes and, when more than two are given, a moving touch.
 * Scene builds the car and camera and runs their start-up calls in its constructor, and Frame runs
 * one update pass.
 */
using System;
using UnityEngine;

float[] a = Array.ConvertAll(args, float.Parse);
Input.axes["Vertical"] = a[0];
Input.axes["Horizontal"] = a[1];
if (a.Length > 2) {
    Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 { x = a[2], y = a[3] } } };
    Input.axes["Mouse X"] = a[4];
    Input.axes["Mouse Y"] = a[5];
}
Scene scene = new Scene();
CarController car = scene.car;
Transform cam = scene.cam.transform;
// Scene's constructor has already run car.Start, so this prints the centre of mass as Start left
// it, not the value set in Scene.
Console.WriteLine($"centre of mass {car.GetComponent<Rigidbody>().centerOfMass}; camera at {cam.position}, forward {cam.forward}");
scene.Frame();
Console.WriteLine($"torque {car.WheelRL.motorTorque}, {car.WheelRR.motorTorque}; steer {car.WheelFL.steerAngle}, {car.WheelFR.steerAngle}");
Console.WriteLine($"camera at {cam.position}, forward {cam.forward}");

// The engine's part: calls the scripts' methods in Unity's order.
public class Scene {
    public CarController car;
    public CameraControl cam;

    public Scene() {
        Screen.width = 1080;
        Screen.height = 1920;
        GameObject body = new GameObject();
        body.transform.position = new Vector3(5, 0, 3);
        body.transform.rotation = Quaternion.Euler(0, 90, 0);
        body.AddComponent<Rigidbody>().centerOfMass = new Vector3(0.1f, 0.5f, 0.2f);
        car = body.AddComponent<CarController>();
        car.WheelFL = body.AddComponent<WheelCollider>();
        car.WheelFR = body.AddComponent<WheelCollider>();
        car.WheelRL = body.AddComponent<WheelCollider>();
        car.WheelRR = body.AddComponent<WheelCollider>();
        cam = new GameObject().AddComponent<CameraControl>();
        cam.target = body.transform;
        cam.distance = 10;
        // Awake runs before any Start, and the car's Start runs before the camera's, as Unity
        // orders them.
        cam.Awake();
        car.Start();
        cam.Start();
    }

    public void Frame() {
        car.FixedUpdate();
        cam.Update();
        cam.LateUpdate();
    }
}
