// Stand-in for the parts of the Unity engine that the plug-in uses; the math is System.Numerics'.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class MonoBehaviour
{
    /// <summary>
    /// Each component gets its own Transform here, unlike Unity, where all components on one
    /// GameObject share that object's single Transform.
    /// </summary>
    public Transform transform = new();
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new(N.Quaternion.Identity);
    public Transform transform => this;
}

public class GameObject
{
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T();
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Quaternion(N.Quaternion value)
{
    private const float radiansPerDegree = System.MathF.PI / 180;

    public static Quaternion Euler(Vector3 degrees) => new(N.Quaternion.CreateFromYawPitchRoll(degrees.y * radiansPerDegree, degrees.x * radiansPerDegree, degrees.z * radiansPerDegree));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.value * b.value);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var turned = N.Vector3.Transform(new(point.x, point.y, point.z), rotation.value);
        return new(turned.X, turned.Y, turned.Z);
    }
}
