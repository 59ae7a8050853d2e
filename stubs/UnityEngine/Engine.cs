// Stand-in for the Unity engine: objects, components, transforms and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    static bool Dead(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Only a GameObject passed here is removed, because Flush matches the doomed list against game
    /// objects alone. A component passed here stays, whereas Unity removes it.
    /// </summary>
    public static void Destroy(Object obj) => Host.doomed.Add(obj);

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = original.transform.position;
        copy.transform.turn = original.transform.rotation;
        foreach (var c in original.components)
        {
            var k = (Component)c.MemberwiseClone();
            (k.gameObject, k.awake, k.started) = (copy, false, false);
            copy.components.Add(k);
        }
        return copy;
    }

    public static T[] FindObjectsOfType<T>() where T : Component => Host.Live().OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        Host.Wake();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        // Awake waits for the next Host.Wake, which comes from SetActive or the next frame. Unity
        // runs it inside AddComponent when the object is active.
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>
    /// Transform is kept outside components, so GetComponent&lt;Transform&gt;() gives null here,
    /// while Unity returns the transform.
    /// </summary>
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag && g.activeInHierarchy);
}

public class Component : Object
{
    internal bool awake, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    internal virtual void Wake() { }
}

public class MonoBehaviour : Component
{
    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    internal override void Wake() => Call("Awake");

    // Runs to the first yield now; Host.Frame resumes it.
    public void StartCoroutine(IEnumerator routine)
    {
        // Anything yielded other than WaitForSeconds, null included, from Start or Update resumes
        // later in that same frame. Unity waits for the next frame.
        if (routine.MoveNext()) Host.routines.Add((this, routine, Host.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class SerializeField : System.Attribute { }

public class Transform : Component
{
    /// <summary>
    /// Assigning parent keeps the local coordinates, so the world position moves. Unity's parent
    /// setter keeps the world position instead.
    /// </summary>
    public Transform parent;
    N.Vector3 local;
    internal N.Quaternion turn = N.Quaternion.Identity;
    internal N.Quaternion rotation => parent == null ? turn : parent.rotation * turn;

    public Vector3 position
    {
        get => parent == null ? local : N.Vector3.Transform(local, parent.rotation) + (N.Vector3)parent.position;
        set => local = parent == null ? value : N.Vector3.Transform((N.Vector3)value - parent.position, N.Quaternion.Inverse(parent.rotation));
    }

    // Degrees in 0..360; turns about z, then x, then y.
    public Vector3 localEulerAngles
    {
        get
        {
            N.Vector3 f = Turned(N.Vector3.UnitZ), r = Turned(N.Vector3.UnitX), u = Turned(N.Vector3.UnitY);
            return new Vector3(Degrees(Asin(-f.Y)), Degrees(Atan2(f.X, f.Z)), Degrees(Atan2(r.Y, u.Y)));
        }
        set => turn = Euler(value.x, value.y, value.z);
    }

    N.Vector3 Turned(N.Vector3 v) => N.Vector3.Transform(v, turn);
    static float Degrees(float radians) => (radians * 180 / PI % 360 + 360) % 360;
    static N.Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * PI / 180, x * PI / 180, z * PI / 180);
    public Vector3 forward => TransformDirection(new Vector3(0, 0, 1));
    public Vector3 TransformDirection(Vector3 direction) => N.Vector3.Transform(direction, rotation);
    public void Translate(float x, float y, float z) => position = (N.Vector3)position + TransformDirection(new Vector3(x, y, z));
    public void Rotate(float x, float y, float z) => turn *= Euler(x, y, z);
}

public static class Time
{
    /// <summary>
    /// Fixed, where Unity measures each frame.
    /// </summary>
    public static float deltaTime = 1 / 60f;
}

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

// Driven by the host.
public static class Host
{
    public static List<System.Action> scenes = new();
    internal static int scene, load = -1;
    internal static double now;
    internal static List<Object> doomed = new();
    internal static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();
    static HashSet<(Collider, Collider)> touching = new();

    internal static List<Component> Live() => GameObject.all.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components).ToList();

    internal static void Wake()
    {
        foreach (var c in Live().Where(c => !c.awake))
        {
            c.awake = true;
            c.Wake();
        }
    }

    static void Each(string method, System.Func<MonoBehaviour, bool> which)
    {
        foreach (var m in Live().OfType<MonoBehaviour>().Where(which)) m.Call(method);
    }

    static void Tell(Collider to, Collider other) => to.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call("OnTriggerEnter", other));

    public static void Frame()
    {
        Wake();
        Each("Start", m => !m.started && (m.started = true));
        var colliders = Live().OfType<Collider>().ToList();
        var overlaps = new HashSet<(Collider, Collider)>();
        foreach (var a in colliders)
        {
            foreach (var b in colliders.SkipWhile(c => c != a).Skip(1))
            {
                if (N.Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius && overlaps.Add((a, b)) && !touching.Contains((a, b)))
                {
                    Tell(a, b);
                    Tell(b, a);
                }
            }
        }
        touching = overlaps;
        Each("Update", m => m.gameObject.activeInHierarchy);
        now += Time.deltaTime;
        foreach (var r in routines.ToList().Where(r => r.owner.destroyed || now >= r.at - 1e-6))
        {
            routines.Remove(r);
            if (!r.owner.destroyed) r.owner.StartCoroutine(r.routine);
        }
        GUI.labels.Clear();
        Each("OnGUI", m => m.gameObject.activeInHierarchy);
        Input.keys.Clear();
        Input.click = false;
        Flush();
    }

    // The end of a frame: destroyed objects go, then a scene load runs its builder.
    public static void Flush()
    {
        bool Gone(GameObject g) => load >= 0 || doomed.Contains(g) || g.transform.parent != null && Gone(g.transform.parent.gameObject);
        foreach (var g in GameObject.all.FindAll(Gone))
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }
        GameObject.all.RemoveAll(g => g.destroyed);
        doomed.Clear();
        if (load >= 0)
        {
            (scene, load) = (load, -1);
            scenes[scene]();
        }
    }
}
