// Stand-in for the Unity engine, which is not rebuilt here: the objects, time, input, sound and the
// frame loop that the scripts and the host call.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime { get; private set; }
    public static float time { get; private set; }

    internal static void Advance() { deltaTime = timeScale / 60f; time += deltaTime; }
}

public static class Input
{
    internal static readonly Dictionary<string, float> axes = new();
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    // The host's keys: holds the axis at value until it is set again.
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Vector3 eulerAngles => new(Wrap(rotation.angles.x), Wrap(rotation.angles.y), Wrap(rotation.angles.z));
    static float Wrap(float angle) => (angle % 360 + 360) % 360;
}

public class GameObject
{
    public readonly Transform transform = new();
    public bool activeSelf { get; private set; } = true;
    // Turning an inactive object active calls OnEnable on its behaviours.
    public void SetActive(bool value)
    {
        bool enabling = value && !activeSelf;
        activeSelf = value;
        if (enabling) foreach (var behaviour in Engine.behaviours.Where(b => b.gameObject == this)) behaviour.Call("OnEnable");
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new() { gameObject = this };
        if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
        return component;
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    internal bool started;
    readonly List<(IEnumerator routine, float until)> routines = new();

    // Runs the routine up to its first yield now; the frames resume it when its wait is over.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal void Resume()
    {
        foreach (var waiting in routines.ToArray())
            if (Time.time >= waiting.until) { routines.Remove(waiting); StartCoroutine(waiting.routine); }
    }

    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class CharacterController : Component
{
    public bool enabled = true;
    // There is no world to collide with, so the whole motion is made.
    public void Move(Vector3 motion) => transform.position += motion;
}

public class AudioClip
{
    public string name;
    public float length;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    public AudioClip playing { get; private set; }
    public void Play() => playing = clip;
}

// The engine's player loop, which the host drives one frame at a time.
public static class Engine
{
    internal static readonly List<MonoBehaviour> behaviours = new();

    // A new scene: no behaviours yet, time at normal speed and no key held.
    public static void Reset() { behaviours.Clear(); Time.timeScale = 1; Input.axes.Clear(); }

    // One frame of 1/60 s: Start once and Update on each behaviour whose object is active, then
    // the coroutines whose wait is over in scaled time.
    public static void Frame()
    {
        Time.Advance();
        foreach (var behaviour in behaviours.ToArray())
        {
            if (!behaviour.gameObject.activeSelf) continue;
            if (!behaviour.started) { behaviour.started = true; behaviour.Call("Start"); }
            behaviour.Call("Update");
        }
        foreach (var behaviour in behaviours) behaviour.Resume();
    }
}
