// Stand-in for the Unity engine: the members the game calls, and a plain frame loop in the player's place.
using System.Reflection;
namespace UnityEngine;

public class SerializeField : Attribute { }

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public enum KeyCode { Space, A, D, L, C }

public static class Input
{
    public static KeyCode[] held = { };
    public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Each frame lasts a fixed sixtieth of a second here, unlike Unity, where deltaTime follows
    /// the real frame time.
    /// </summary>
    public static float time, deltaTime = 1f / 60;
}

public static class Mathf
{
    public const float PI = MathF.PI, Epsilon = float.Epsilon;
    public static float Sin(float f) => MathF.Sin(f);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public class GameObject
{
    /// <summary>
    /// Any string is accepted as a tag, unlike Unity, which throws for a tag that is not defined.
    /// </summary>
    public string tag;
    public Transform transform;
    public List<Component> components = new();

    public GameObject()
    {
        Player.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Player.invokes.Add((Time.time + time, () => Player.Call(this, methodName)));
}

public class Transform : Component
{
    public Vector3 position, eulerAngles;
    /// <summary>
    /// Angles add up without wrapping into 0 to 360, unlike Unity's eulerAngles.
    /// </summary>
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool freezeRotation;

    /// <summary>
    /// The force goes straight into velocity, not scaled by time or mass as Unity's default force
    /// mode is, and no gravity is applied.
    /// </summary>
    public void AddRelativeForce(float x, float y, float z)
    {
        float angle = transform.eulerAngles.y * Mathf.PI / 180, cos = MathF.Cos(angle), sin = Mathf.Sin(angle);
        velocity += new Vector3(x * cos + z * sin, y, z * cos - x * sin);
    }
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("plays " + clip.name);
}

public class AudioClip
{
    public string name;
}

public class ParticleSystem
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Collision
{
    public GameObject gameObject;
}

public static class Player
{
    public static Action[] scenes;
    public static int scene;
    public static int? asked;
    public static List<GameObject> objects = new();
    public static List<(float time, Action call)> invokes = new();

    public static void Load(int index)
    {
        objects.Clear();
        invokes.Clear();
        scene = index;
        scenes[index]();
        foreach (var behaviour in All<MonoBehaviour>()) Call(behaviour, "Start");
    }

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var behaviour in All<MonoBehaviour>()) Call(behaviour, "Update");
        foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
        {
            invokes.Remove(due);
            due.call();
        }
        foreach (var body in All<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
        if (asked < scenes.Length) Load(asked.Value);
        asked = null;
    }

    public static void Collide(GameObject gameObject, GameObject other)
    {
        foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>()) Call(behaviour, "OnCollisionEnter", new Collision { gameObject = other });
    }

    static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

    public static void Call(object target, string methodName, params object[] parameters) =>
        target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, parameters);
}
