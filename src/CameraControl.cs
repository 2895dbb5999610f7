/*
 * Orbits the camera around a target while a touch drags inside a horizontal screen band and none
 * of the static Accel, Brake or Steer flags is set. Start places the camera behind and above the
 * target and seeds the yaw and pitch from that pose. Update decides from touch phases whether
 * dragging is active, and LateUpdate then turns axis input into yaw and pitch and places the
 * camera at distance from the target.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraControl : MonoBehaviour {
    public Transform target;
    public float distance;
    public float height;
    public Transform myTransform;
    public float xSpeed;
    public float ySpeed;
    private int yMinLimit;
    private int yMaxLimit;
    private float x;
    private float y;
    private bool CamButtonDown;
    public Quaternion rotation;
    public Vector3 position;
    public int currentRotationAngle;
    public int currentHeight;
    public Quaternion currentRotation;
    public int wantedHeight;
    public int wantedRotationAngle;
    public float heightDamping;
    public float rotationDamping;
    public bool steering;
    private Rect touchRect;
    [NonSerialized]
    public static bool Accel;
    [NonSerialized]
    public static bool Brake;
    [NonSerialized]
    public static bool Steer;

    public CameraControl() {
        this.xSpeed = 150f;
        this.ySpeed = 120f;
        this.yMinLimit = 10;
        this.yMaxLimit = 80;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
    }

    public void Awake() {
        this.myTransform = this.transform;
    }

    public void Start() {
        CamButtonDown = false;
        steering = false;
        if (target == null)
            return;
        this.CameraSetup();
        // The band spans 45% to 85% of screen height, measured from the bottom. When target is
        // null, Start returns before this line, so the empty default Rect never lets dragging
        // start.
        touchRect = new Rect(0, 0.45f * Screen.height, Screen.width, 0.4f * Screen.height);
    }

    public void Update() {
        foreach (Touch t in Input.touches) {
            if (t.phase == TouchPhase.Moved) {
                // Any touch that moves outside the band, or moves while a control flag is set,
                // ends dragging even if another touch is still inside the band.
                if (touchRect.Contains(t.position) && !Accel && !Brake && !Steer)
                    CamButtonDown = true;
                else
                    CamButtonDown = false;
            }
            if (t.phase == TouchPhase.Ended)
                CamButtonDown = false;
        }
    }

    public void LateUpdate() {
        if (target != null && CamButtonDown) {
            // x holds the yaw and y the pitch; x is never wrapped.
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            // Pitch stays within 10 to 80 degrees, so a pitch of 85 becomes 80.
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            rotation = Quaternion.Euler(y, x, 0);
            position = rotation * new Vector3(0, 0, -distance) + target.position;
            myTransform.rotation = rotation;
            myTransform.position = position;
        }
    }

    public void CameraSetup() {
        myTransform.position = target.position + target.transform.up * 8 - target.transform.forward * 12;
        myTransform.LookAt(target);
        // Seeding x and y from the LookAt pose stops the first drag frame from snapping the camera
        // to another angle.
        x = myTransform.rotation.eulerAngles.y;
        y = myTransform.rotation.eulerAngles.x;
    }

    public static float ClampAngle(float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
