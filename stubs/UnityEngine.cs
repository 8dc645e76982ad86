// Stand-in for the Unity engine: what src/ calls, and Engine, the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;
namespace UnityEngine;

public struct Vector3(float x, float y, float z) {
    public float x = x, y = y, z = z;
    internal N.Vector3 V => new(x, y, z);
    public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.V, b.V);
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        var d = target.V - current.V;
        var v = current.V + N.Vector3.Normalize(d) * maxDistanceDelta;
        return d.Length() <= maxDistanceDelta ? target : new(v.X, v.Y, v.Z);
    }
}

public struct Quaternion {
    public float x, y, z, w;
    internal Quaternion(N.Quaternion q) => (x, y, z, w) = (q.X, q.Y, q.Z, q.W);
    N.Quaternion Q => new(x, y, z, w);
    public static Quaternion Euler(float x, float y, float z) => EulerAngles(x * MathF.PI / 180, y * MathF.PI / 180, z * MathF.PI / 180);
    public static Quaternion EulerAngles(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y, x, z));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.Q * b.Q);
}

public static class Time { public static float deltaTime, time; }

public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public class Object {
    /// <summary>
    /// A component passed here stays in place, because only GameObjects are removed, and removal is
    /// immediate; Unity also destroys components and defers destruction to the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
}

public class GameObject : Object {
    internal readonly List<Component> components = new();
    public Transform transform;
    public GameObject gameObject => this;
    public GameObject() { transform = AddComponent<Transform>(); Engine.scene.Add(this); }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation = new(N.Quaternion.Identity);
    public void LookAt(Vector3 worldPosition) {
        var d = worldPosition.V - position.V;
        rotation = Quaternion.EulerAngles(MathF.Atan2(-d.Y, MathF.Sqrt(d.X * d.X + d.Z * d.Z)), MathF.Atan2(d.X, d.Z), 0);
    }
}

public class Behaviour : Component { public bool enabled = true; }

public class Animation : Component {
    string playing;
    public void Play(string animation) => playing = animation;
    public bool IsPlaying(string name) => playing == name;
}

public class MonoBehaviour : Behaviour {
    bool started;
    readonly List<(float at, string name)> invokes = new();
    public static void print(object message) => Debug.Log(message);
    public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));
    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    internal void Tick() {
        // Only Start and Update are looked up by name; Unity would also run Awake and OnEnable,
        // which this stub never calls.
        if (enabled) { if (!started) Call("Start"); started = true; Call("Update"); }
        foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray())
            if (Engine.scene.Contains(gameObject)) { invokes.Remove(i); Call(i.name); }
    }
}

public static class Engine {
    public static readonly List<GameObject> scene = new();
    public static void Frame(float deltaTime) {
        (Time.deltaTime, Time.time) = (deltaTime, Time.time + deltaTime);
        foreach (var o in scene.ToArray())
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray()) b.Tick();
    }
}
