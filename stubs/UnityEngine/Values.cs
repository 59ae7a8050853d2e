// Stand-in for the Unity engine: values, input, physics, camera, GUI, and media as plain state (nothing is drawn or heard).
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) =>
        ((N.Vector3)vector).Length() > maxLength ? N.Vector3.Normalize(vector) * maxLength : vector;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    public static Color clear => new Color(0, 0, 0, 0);
    public static Color black => new Color(0, 0, 0);
    public static Color Lerp(Color a, Color b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
}

public static class Random
{
    /// <summary>
    /// Starts from seed 0, while Unity seeds from an arbitrary value such as the clock.
    /// </summary>
    static System.Random generator = new System.Random(0);
    public static void InitState(int seed) => generator = new System.Random(seed);
    public static int Range(int min, int max) => generator.Next(min, max);
}

public enum KeyCode { Escape, Home }

// Set by the host; a key press or click lasts one frame.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keys = new();
    public static bool click;
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    /// <summary>
    /// Only button 0 ever reads as pressed, while Unity reports the other buttons too.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && click;
}

public static class Screen
{
    public static int width = 1280, height = 720;
}

public class Collider : Component
{
    /// <summary>
    /// Every collider is a sphere of this radius around its transform. Unity's Collider has no
    /// radius.
    /// </summary>
    public float radius = 0.5f;
}

public class CharacterController : Collider
{
    public void Move(Vector3 motion)
    {
        // Moves through every collider and only keeps y at 0 or above. Unity's CharacterController
        // stops at colliders and has no such floor.
        Vector3 p = (N.Vector3)transform.position + motion;
        transform.position = new Vector3(p.x, System.Math.Max(p.y, 0), p.z);
    }
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, N.Vector3.Normalize(direction));
}

public struct RaycastHit
{
    public float distance;
    public Transform transform;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo) => SphereCast(ray, 0, out hitInfo);

    // The nearest collider ahead, leaving out those the sphere starts inside.
    public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo)
    {
        hitInfo = new RaycastHit { distance = float.MaxValue };
        foreach (var c in Object.FindObjectsOfType<Collider>())
        {
            N.Vector3 to = (N.Vector3)c.transform.position - ray.origin;
            float reach = c.radius + radius, along = N.Vector3.Dot(to, ray.direction), aside = to.LengthSquared() - along * along;
            if (to.Length() < reach || along < 0 || aside > reach * reach) continue;
            float distance = along - System.MathF.Sqrt(reach * reach - aside);
            if (distance < hitInfo.distance) hitInfo = new RaycastHit { distance = distance, transform = c.transform };
        }
        return hitInfo.transform != null;
    }
}

// Perspective, 60 degrees high, over the whole screen.
public class Camera : Component
{
    public int pixelWidth => Screen.width;
    public int pixelHeight => Screen.height;

    public Ray ScreenPointToRay(Vector3 pos)
    {
        float h = System.MathF.Tan(System.MathF.PI / 6);
        var aim = new Vector3((2 * pos.x / pixelWidth - 1) * h * pixelWidth / pixelHeight, (2 * pos.y / pixelHeight - 1) * h, 1);
        return new Ray(transform.position, transform.TransformDirection(aim));
    }
}

public class GUIStyleState
{
    public Color textColor;
}

public class GUIStyle
{
    public int fontSize;
    public GUIStyleState normal = new();
}

// This frame's labels, for the host to print.
public static class GUI
{
    public static List<(Rect position, string text)> labels = new();
    public static void Label(Rect position, string text) => labels.Add((position, text));
}

public static class GUILayout
{
    /// <summary>
    /// The style is ignored and the label gets an empty rectangle, unlike Unity, which lays it out
    /// with the style.
    /// </summary>
    public static void Label(string text, GUIStyle style) => GUI.labels.Add((new Rect(), text));
}

public class AudioClip : Object { }
public class Sprite : Object { }
public class Texture : Object { }

public class MovieTexture : Texture
{
    public bool loop, isPlaying;
    public void Play() => isPlaying = true;
}

// Plays on awake.
public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    internal override void Wake() => Play();
    public void Play() => isPlaying = clip != null;
    public void Pause() => isPlaying = false;
    public void Stop() => isPlaying = false;
}

public class GUITexture : Component
{
    public Color color;
    public Rect pixelInset;
    public bool enabled = true;
}
