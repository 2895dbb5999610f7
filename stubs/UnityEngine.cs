// Stand-in for the Unity engine: only what src/ and the example use, no physics, no drawing.
using System;
using System.Collections.Generic;
using Numerics = System.Numerics;

namespace UnityEngine;

public class GameObject {
    public List<Component> components = new();
    public Transform transform;

    public GameObject() {
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(c => c is T);
}

public class MonoBehaviour : Component {
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(0, 0, 0);
    public Vector3 up => rotation * new Vector3(0, 1, 0);
    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    public void LookAt(Transform target) {
        Vector3 d = target.position - position;
        float deg = 180 / MathF.PI;
        rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
    }
}

public class Rigidbody : Component {
    public Vector3 centerOfMass;
}

public class WheelCollider : Component {
    public float motorTorque;
    public float steerAngle;
}

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2 {
    public float x, y;
}

public struct Quaternion {
    private Numerics.Quaternion q;
    /// <summary>
    /// Keeps the angles exactly as passed to Euler, so Euler(0, -90, 0) reports -90, whereas Unity
    /// normalises eulerAngles into 0 to 360 and would report 270.
    /// </summary>
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) {
        float rad = MathF.PI / 180;
        return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad), eulerAngles = new Vector3(x, y, z) };
    }

    public static Vector3 operator *(Quaternion rotation, Vector3 point) {
        Numerics.Vector3 v = Numerics.Vector3.Transform(new(point.x, point.y, point.z), rotation.q);
        return new Vector3(v.X, v.Y, v.Z);
    }
}

public static class Mathf {
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public struct Rect(float x, float y, float width, float height) {
    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public static class Screen {
    public static int width, height;
}

public enum TouchPhase { Moved, Ended }

public struct Touch {
    public TouchPhase phase;
    public Vector2 position;
}

public static class Input {
    public static Touch[] touches = new Touch[0];
    public static Dictionary<string, float> axes = new();

    /// <summary>
    /// An axis missing from the dictionary reads as 0, and the stored value comes back unsmoothed;
    /// Unity throws for an undefined axis name and smooths keyboard axes.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}
