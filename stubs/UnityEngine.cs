// Stand-in for the Unity engine: only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0f, 0f);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
    public override string ToString() => $"({x}, {y})";
}

public struct Color
{
    public float a;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float timeScale = 1f, deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
    /// <summary>
    /// Save does nothing here, so values live only in memory for the process, unlike Unity, which
    /// writes them to disk.
    /// </summary>
    public static void Save() { }
}

public class TooltipAttribute : Attribute
{
    public TooltipAttribute(string tooltip) { }
}

public class Transform
{
    /// <summary>
    /// These are fixed vectors here, while in Unity they follow the object's rotation.
    /// </summary>
    public Vector2 up = new Vector2(0f, 1f), right = new Vector2(1f, 0f);
}

public class GameObject
{
    public string name, tag;
    public Transform transform = new Transform();
    public bool activeSelf { get; private set; } = true;
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (activeSelf)
            Engine.Enable(c, true);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf == value)
            return;
        activeSelf = value;
        foreach (Component c in components.ToArray())
            Engine.Enable(c, value);
    }

    public void SendMessage(string methodName, object value)
    {
        foreach (Component c in components.ToArray())
            Engine.Send(c, methodName, value);
    }
}

public class Component
{
    public GameObject gameObject;
    internal bool awake, started;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component
{
    internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

    /// <summary>
    /// Each frame the stub resumes every coroutine whatever it yielded, unlike Unity, which honours
    /// waits such as WaitForSeconds.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add(routine);
    }
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
    /// <summary>
    /// The mode and mass are ignored and the force is added straight to velocity, while Unity's
    /// Impulse adds force divided by mass.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => linearVelocity += force;
}

public class Collider2D : Component { }

public struct ContactPoint2D
{
    public Vector2 normal;
}

public class Collision2D
{
    public ContactPoint2D[] contacts;
}

public class CanvasGroup : Component
{
    public float alpha = 1f;
    public bool interactable = true, blocksRaycasts = true;
}

public class SpriteRenderer : Component
{
    public Color color;
}

// The engine's frame loop: the start calls Step once a frame.
public static class Engine
{
    internal static readonly List<GameObject> objects = new List<GameObject>();

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime * Time.timeScale;
        foreach (string message in new[] { "Start", "FixedUpdate", "Update", null })
        {
            if (message == "FixedUpdate" && Time.timeScale == 0f)
                continue;
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!go.activeSelf || (message == "Start") == b.started)
                        continue;
                    b.started = true;
                    if (message != null)
                        Send(b, message);
                    else
                        b.coroutines.RemoveAll(routine => !routine.MoveNext());
                }
        }
    }

    internal static void Enable(Component c, bool on)
    {
        if (on && !c.awake)
            Send(c, "Awake");
        c.awake = true;
        Send(c, on ? "OnEnable" : "OnDisable");
    }

    internal static void Send(Component c, string name, params object[] args)
    {
        MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        m?.Invoke(c, m.GetParameters().Length == 0 ? null : args);
    }

    internal static void Unload()
    {
        foreach (GameObject go in objects)
            go.SetActive(false);
        objects.Clear();
    }
}
