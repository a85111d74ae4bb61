// Stand-in for the Unity engine: objects, maths, the player loop, keys and the log.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

// One running game, as one Unity player.
public class Game
{
    public static List<Game> All = new();
    public static Game Current;
    public List<GameObject> Objects = new();
    public bool IsServer, IsClient;
    internal List<(MonoBehaviour b, IEnumerator e, float at)> Routines = new();
    HashSet<(Collider, BoxCollider)> touching = new();
    public Game() => All.Add(Current = this);

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var game in All.ToArray())
        {
            Current = game;
            game.Step();
            Input.Keys.Clear();
        }
        Current = All[0];
    }

    internal void Print(string s) => Console.WriteLine((this == All[0] ? "" : $"game {All.IndexOf(this) + 1}: ") + s);

    void Step()
    {
        foreach (var r in Routines.ToArray())
            if (r.at <= Time.time && Routines.Remove(r) && r.b.gameObject.live) r.b.StartCoroutine(r.e);
        var colliders = Object.FindObjectsOfType<Collider>();
        var boxes = colliders.OfType<BoxCollider>().ToArray();
        foreach (var a in colliders)
            foreach (var b in boxes)
                if (a != b && b.Holds(a) != touching.Contains((a, b)))
                {
                    // Any BoxCollider acts as a trigger here once another collider's position lies
                    // inside it; Unity sends trigger messages only for colliders marked isTrigger
                    // with a Rigidbody involved.
                    var message = "OnTrigger" + (touching.Add((a, b)) || !touching.Remove((a, b)) ? "Enter" : "Exit");
                    foreach (var (to, other) in new (Collider, Collider)[] { (a, b), (b, a) })
                        foreach (var c in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) c.Send(message, other);
                }
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
            if (b && b.enabled)
            {
                if (!b.started) b.Send("Start");
                b.started = true;
                b.Send("Update");
            }
    }
}

public class Object
{
    public string name;
    internal bool destroyed;
    internal Game game;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    internal void Print(string s) => game.Print(s);

    public static void Destroy(Object o)
    {
        o.Print("destroyed " + (o is Component ? o.GetType().Name + " of " : "") + o.name);
        // Destruction takes effect at once here and is logged; Unity's Destroy waits until after
        // the current Update loop.
        o.destroyed = true;
        if (o is Component c) c.gameObject.components.Remove(c);
        else foreach (var g in ((GameObject)o).Tree().ToList()) g.destroyed = o.game.Objects.Remove(g);
    }

    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => Game.Current.Objects.Where(g => g.live).SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    internal bool active = true;
    public Transform transform;
    public string tag;

    public GameObject(string name, params Component[] attached)
    {
        this.name = name;
        (game = Game.Current).Objects.Add(this);
        transform = new Transform { gameObject = this };
        foreach (var c in attached) Add(c);
    }

    // A NetworkIdentity sleeps until its game connects.
    internal bool live => !destroyed && active && (GetComponent<Networking.NetworkIdentity>() == null || game.IsClient);
    internal List<GameObject> children => game.Objects.FindAll(g => g.transform.parent == transform);
    internal IEnumerable<GameObject> Tree() => children.SelectMany(g => g.Tree()).Prepend(this);
    public static GameObject Find(string name) => Game.Current.Objects.Find(g => g.live && g.name == name);

    internal void Add(Component c)
    {
        (c.gameObject, c.game, c.name) = (this, game, name);
        components.Add(c);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (value != active) Print((value ? "shown " : "hidden ") + name);
        active = value;
    }

    internal GameObject Copy(Transform parent)
    {
        var g = new GameObject(name, components.Select(c => c.Clone()).ToArray());
        (g.transform.parent, g.transform.localPosition) = (parent, transform.localPosition);
        foreach (var child in children) child.Copy(g.transform);
        return g;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool started;

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) game.Routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public void StopAllCoroutines() => game.Routines.RemoveAll(r => r.b == this);
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

// A child keeps its offset, whatever its parent's turn.
public class Transform : Component
{
    internal Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Identity;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, localRotation);

    public Vector3 position
    {
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    public void SetParent(Transform p) => parent = p;
    public void Translate(Vector3 v) => position += v;
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed at a sixtieth of a second here; in Unity it is the measured length of the
    /// last frame.
    /// </summary>
    public static float time, deltaTime = 1 / 60f;
}

public enum KeyCode
{
    E,
    Tab
}

public static class Input
{
    public static HashSet<KeyCode> Keys = new();
    public static Dictionary<string, float> Axes = new();
    public static bool GetKeyDown(KeyCode key) => Keys.Contains(key);
    public static float GetAxis(string axis) => Axes.GetValueOrDefault(axis);
}

public static class Debug
{
    public static void Log(object message) => Game.Current.Print(message + "");
    public static void LogError(object message) => Game.Current.Print("error: " + message);
}

// On System.Numerics, named by Directory.Build.props.
public static class Maths
{
    extension(Vector3 v)
    {
        public float x => v.X;
        public float y => v.Y;
        public float z => v.Z;
        public static Vector3 zero => Vector3.Zero;
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 down => -Vector3.UnitY;
        public static Vector3 right => Vector3.UnitX;

        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) =>
            Vector3.Distance(from, to) <= step ? to : from + Vector3.Normalize(to - from) * step;
    }

    extension(Quaternion)
    {
        public static Quaternion AngleAxis(float angle, Vector3 axis) => Quaternion.CreateFromAxisAngle(axis, angle * MathF.PI / 180);
    }
}

public static class Mathf
{
    public const float Epsilon = float.Epsilon;
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    /// <summary>
    /// NextSingle never returns 1, while Unity's Random.value can return 1.
    /// </summary>
    public static float value => System.Random.Shared.NextSingle();
    public static float Range(float min, float max) => min + value * (max - min);
}

public class Collider : Component;

public class BoxCollider : Collider
{
    public Vector3 size;
    internal bool Holds(Collider other) => Vector3.Max(Vector3.Abs(other.transform.position - transform.position) * 2, size) == size;
}

public class CharacterController : Collider
{
    public void Move(Vector3 motion)
    {
        var p = transform.position + motion;
        // Here the ground is the plane y = 0 and nothing else blocks; Unity's Move collides with
        // scene colliders and returns CollisionFlags.
        transform.position = p with { Y = Math.Max(p.Y, 0) };
    }
}

public class Animator : Component
{
    HashSet<string> on = new();

    public void SetBool(string parameter, bool value)
    {
        if (value ? on.Add(parameter) : on.Remove(parameter)) Print($"{name}: {parameter} = {value}");
    }

    public void SetTrigger(string parameter) => Print($"{name}: {parameter}");
}

public class AudioSource : Component
{
    public void Play() => Print(name + " sounds");
}

public class AudioListener : Component;

public class Camera : Component;

public class FlareLayer : Component;

public class Renderer : Component
{
    public Material material = new();
}

public class Material
{
    public Vector2 mainTextureOffset;
}
