// A plain stand-in for the Unity engine: only the members that src/ and example/ call.
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public void SendMessage(string method, object value) => gameObject.SendMessage(method, value);
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInParent<T>() => GetComponent<T>() is T c ? c : transform.parent is { } p ? p.GetComponentInParent<T>() : default;
    public void Call(string method, object value)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
    }
}

public class MonoBehaviour : Component
{
    public static List<(float at, Action call)> invokes = new();
    public void Invoke(string method, float time) => invokes.Add((Time.time + time, () => Call(method, null)));
}

public class GameObject
{
    public string tag;
    public Transform transform;
    List<Component> components = new();
    public GameObject() => transform = AddComponent<Transform>();
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A method that no component has is skipped silently here; Unity's SendMessage logs an error
    /// by default.
    /// </summary>
    public void SendMessage(string method, object value = null) => components.ForEach(c => c.Call(method, value));
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 position, localScale = new(1, 1, 1);
}

public record struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static readonly Vector2 right = new(1, 0), left = new(-1, 0), up = new(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z);

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    // A critically damped spring, stepped exactly.
    public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
    {
        float w = 2 / smoothTime, c = current - target, k = (velocity + w * c) * Time.deltaTime, e = MathF.Exp(-w * Time.deltaTime);
        velocity = (velocity - w * k) * e;
        return target + (c + k) * e;
    }
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed at 0.02 here, while Unity measures it per frame.
    /// </summary>
    public static float time, deltaTime = 0.02f;
}

public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
    {
        // Mass is ignored, as if it were 1, while Unity divides the force by the body's mass.
        var k = mode == ForceMode2D.Impulse ? 1 : Time.deltaTime;
        velocity = new(velocity.x + force.x * k, velocity.y + force.y * k);
    }
}

public class Animator : Component
{
    public Dictionary<string, object> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
}

public enum KeyCode { Space, UpArrow }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> down = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    public static bool GetMouseButtonDown(int button) => down.Contains("Mouse" + button);
    /// <summary>
    /// An axis never set gives 0 here, while Unity throws for an axis not set up.
    /// </summary>
    public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Collider2D : Component
{
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}
