// A plain stand-in for the Unity engine: only what agent.cs calls. The example does the engine's part.
using System.Collections.Generic;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public static float Distance(Vector3 a, Vector3 b) =>
        System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
}

public class Transform
{
    public Vector3 position;
    /// <summary>
    /// Unlike Unity, localPosition here is the same field as position, with no parent space.
    /// </summary>
    public Vector3 localPosition { get => position; set => position = value; }
}

public class Rigidbody
{
    public Vector3 velocity, angularVelocity;
}

public class MonoBehaviour
{
    public Transform transform = new();
    public List<object> components = new();

    public T GetComponent<T>() => (T)components.Find(c => c is T);
}

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
}

public enum KeyCode { None, LeftArrow, RightArrow, UpArrow, DownArrow }

public static class Input
{
    public static KeyCode key;

    public static bool GetKey(KeyCode code) => code == key;
}
