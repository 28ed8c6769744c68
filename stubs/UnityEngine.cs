// Stand-in for the Unity engine (UnityEngine), not on this machine: the members that the scripts call, and what
// the engine does to run them: a scene, Destroy and the frame (Engine). No renderer, sound, player or browser.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Here Destroy removes the object and calls OnDestroy on each script at once, unlike Unity,
    /// which destroys at the end of the frame. A Component passed here fails the cast, where Unity
    /// would remove just that component.
    /// </summary>
    public static void Destroy(Object obj)
    {
        Engine.objects.Remove((GameObject)obj);
        foreach (var script in ((GameObject)obj).components.OfType<MonoBehaviour>()) Engine.Send(script, "OnDestroy");
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public bool active { get => gameObject.active; set => gameObject.active = value; }
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public bool active = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// This stub also returns components on inactive objects, unlike Unity, whose
    /// GetComponentsInChildren skips inactive children by default.
    /// </summary>
    public T[] GetComponentsInChildren<T>() where T : Component =>
        Engine.objects.Where(o => o.transform.IsChildOf(transform)).SelectMany(o => o.components.OfType<T>()).ToArray();

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;

    public Transform FindChild(string name) => Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;

    internal bool IsChildOf(Transform ancestor) => this == ancestor || parent != null && parent.IsChildOf(ancestor);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
}

public struct Quaternion
{
    readonly N.Quaternion q;

    Quaternion(N.Quaternion q) { this.q = q; }

    public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

    // The rotation that turns +z onto forward, keeping +y up: a yaw, then a pitch.
    public static Quaternion LookRotation(Vector3 forward) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(
        MathF.Atan2(forward.x, forward.z), MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)), 0));

    public static float Angle(Quaternion a, Quaternion b) =>
        MathF.Acos(MathF.Min(MathF.Abs(N.Quaternion.Dot(a.q, b.q)), 1f)) * 2f * 180f / MathF.PI;

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float angle = Angle(from, to);
        return angle == 0f ? to : new Quaternion(N.Quaternion.Slerp(from.q, to.q, MathF.Min(1f, maxDegreesDelta / angle)));
    }
}

public enum WrapMode { Default = 0, Loop = 2 }

public class AnimationState
{
    public float time;
    internal bool playing;
}

public class Animation : Behaviour
{
    readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
    public WrapMode wrapMode;

    public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

    public void Play(string name)
    {
        foreach (var state in states.Values) state.playing = false;
        this[name].playing = true;
    }

    /// <summary>
    /// CrossFade here switches at once, unlike Unity's timed blend, and no state's time advances
    /// while it plays.
    /// </summary>
    public void CrossFade(string name) => Play(name);
    public void Stop(string name) => this[name].playing = false;
    public bool IsPlaying(string name) => this[name].playing;
}

public class AudioSource : Behaviour
{
    /// <summary>
    /// isPlaying stays true once Play is called, unlike Unity, where it turns false when the clip
    /// ends.
    /// </summary>
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public class NavMeshAgent : Behaviour
{
    internal Vector3? target;
    public float speed = 3.5f;

    public Vector3 destination { get => target.Value; set => target = value; }

    public bool SetDestination(Vector3 target)
    {
        destination = target;
        return true;
    }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Application
{
    public static void Quit() => Console.WriteLine("Application.Quit");
    public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
}

public static class Engine
{
    internal static readonly List<GameObject> objects = new List<GameObject>();

    // A frame: the clock advances, enabled scripts of active objects get Start (once) then Update, and
    // agents given a destination move straight toward it at their speed, stopping on it.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var scripts = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Send(script, "Start");
        }
        foreach (var script in scripts) Send(script, "Update");
        // Agents here move in a straight line at their speed, with no path, acceleration or
        // stopping distance, unlike Unity's NavMeshAgent.
        foreach (var agent in objects.Where(o => o.active).SelectMany(o => o.components.OfType<NavMeshAgent>()).Where(a => a.enabled && a.target != null))
        {
            var way = agent.destination - agent.transform.position;
            agent.transform.position = agent.destination - way * MathF.Max(0, 1 - agent.speed * deltaTime / way.magnitude);
        }
    }

    public static void Reset()
    {
        objects.Clear();
        Time.time = 0;
    }

    internal static void Send(MonoBehaviour script, string message) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
}
