// A stand-in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HeaderAttribute(string header) : Attribute { }
public class TooltipAttribute(string tooltip) : Attribute { }

public class Object
{
    public string name;
    private bool m_destroyed;

    public static bool operator ==(Object a, Object b) => a is null || a.m_destroyed ? b is null || b.m_destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Copies components shallowly and skips the Transform, so the clone is always active and
    /// untagged, unlike Unity, which deep-copies the object and keeps the original's active state
    /// and tag.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var clone = new GameObject(original.name);
        original.m_components.Skip(1).ToList().ForEach(c => clone.Add((Component)c.MemberwiseClone()));
        clone.transform.SetParent(parent);
        return clone;
    }

    /// <summary>
    /// Takes effect at once, unlike Unity, which delays destruction until the end of the frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.m_destroyed = true;
        if (obj is GameObject gameObject)
        {
            gameObject.m_components.ForEach(c => c.m_destroyed = true);
            Engine.m_objects.Remove(gameObject);
        }
    }

    public static T[] FindObjectsOfType<T>() where T : Component => Engine.m_objects.Where(o => o.m_active).SelectMany(o => o.m_components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal List<Component> m_components = new();
    internal bool m_active = true;
    public string tag;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.m_objects.Add(this);
    }

    public Transform transform => (Transform)m_components[0];
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => m_active = value;
    public static GameObject Find(string name) => Engine.m_objects.FirstOrDefault(o => o.m_active && o.name == name);
    public void SendMessage(string methodName, object value) => m_components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, methodName, value));

    internal Component Add(Component component)
    {
        component.gameObject = this;
        m_components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

public class Transform : Component
{
    public Vector3 forward = new(0, 0, 1);
    public Transform parent;
    public void SetParent(Transform parent) => this.parent = parent;
}

public class Rigidbody : Component
{
    public Vector3 force;
    /// <summary>
    /// Replaces the stored force and moves nothing, unlike Unity, which adds forces into the body's
    /// motion.
    /// </summary>
    public void AddForce(Vector3 force) => this.force = force;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float pitch;
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class Animator : Component
{
    public string lastTrigger;
    public void SetTrigger(string name) => lastTrigger = name;
}

public class Collider : Component { }
public class AudioClip : Object { }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public class WaitForSeconds(float seconds)
{
    internal float m_seconds = seconds;
}

public static class Engine
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    internal static List<GameObject> m_objects = new();
    private static List<(MonoBehaviour owner, IEnumerator routine, float time)> m_coroutines = new();
    private static HashSet<MonoBehaviour> m_started = new();

    public static void Load()
    {
        m_objects.ToList().ForEach(Object.Destroy);
        Time.time = 0;
    }

    public static void Set(object target, string fieldName, object value) => target.GetType().GetField(fieldName, Members).SetValue(target, value);

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
        var added = behaviours.Where(m_started.Add).ToList();
        added.ForEach(b => Call(b, "Awake"));
        added.ForEach(b => Call(b, "Start"));
        behaviours.ForEach(b => Call(b, "Update"));
        m_coroutines.RemoveAll(c => c.owner == null || !c.owner.gameObject.m_active);
        foreach (var coroutine in m_coroutines.Where(c => c.time <= Time.time).ToList())
        {
            m_coroutines.Remove(coroutine);
            Run(coroutine.owner, coroutine.routine);
        }
    }

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Yielding anything other than WaitForSeconds throws here, unlike Unity, where
            // yielding null waits one frame.
            m_coroutines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).m_seconds));
        }
    }

    internal static void Call(MonoBehaviour behaviour, string method, params object[] args) => behaviour.GetType().GetMethod(method, Members)?.Invoke(behaviour, args);
}
