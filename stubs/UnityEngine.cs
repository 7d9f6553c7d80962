// Stand-in for the Unity engine's API that src/ and example/ call: the engine cannot run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class Tooltip : Attribute { public Tooltip(string tooltip) { } }
public class SerializeField : Attribute { }
public class Range : Attribute { public Range(float min, float max) { } }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero = new Vector3(), up = new Vector3(0, 1, 0), right = new Vector3(1, 0, 0);
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
        new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    N.Quaternion q;
    internal static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };

    public static Quaternion AngleAxis(float angle, Vector3 axis) =>
        new Quaternion { q = N.Quaternion.CreateFromAxisAngle(new N.Vector3(axis.x, axis.y, axis.z), angle * MathF.PI / 180) };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
    public static Vector3 operator *(Quaternion rotation, Vector3 v)
    {
        N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), rotation.q);
        return new Vector3(r.X, r.Y, r.Z);
    }
}

public static class Mathf
{
    public static float Sqrt(float f) => MathF.Sqrt(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
}

/// <summary>
/// deltaTime is fixed at 0.02 seconds in this stub for every call, unlike Unity, where it is the
/// measured time since the last frame.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Input
{
    static readonly Dictionary<string, float> values = new();
    public static void Set(string name, float value) => values[name] = value;
    /// <summary>
    /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis that
    /// is not set up; GetAxisRaw here also returns the same value as GetAxis.
    /// </summary>
    public static float GetAxis(string axisName) => values.GetValueOrDefault(axisName);
    public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Debug { public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args); }

public class GameObject
{
    public string name;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, value == null ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : Component
    {
        T found = GetComponent<T>();
        foreach (Transform child in transform.children)
            found ??= child.GetComponentInChildren<T>();
        return found;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion localRotation = Quaternion.identity;
    Transform parent;
    internal readonly List<Transform> children = new();

    public void SetParent(Transform p) { parent = p; p.children.Add(this); }

    Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class MonoBehaviour : Component { }
public class Camera : Component { }
public class Collider : Component { }

public class CharacterController : Collider
{
    public bool isGrounded;

    /// <summary>
    /// Move in this stub ignores all colliders and only stops at the plane y = 0, unlike Unity's
    /// CharacterController, which collides with scene geometry.
    /// </summary>
    public void Move(Vector3 motion)
    {
        transform.position += motion;
        isGrounded = transform.position.y <= 0;
        if (isGrounded)
            transform.position.y = 0;
    }
}
