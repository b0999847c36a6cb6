// Stand-in for the Unity engine, which can't be had here: only what the scripts and example/ call.
// No rendering or device; GUI lists the controls it draws and Player runs the player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
}

public struct Rect {
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Color {
    public float r, g, b;
    public static Color red = new Color { r = 1 }, white = new Color { r = 1, g = 1, b = 1 };
}

public class Mathf {
    public static float Sin(float f) { return (float)Math.Sin(f); }
}

public class Time {
    public static float time, deltaTime;
}

public class Screen {
    public static int width, height;
}

public class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
    // Draws only in the editor's scene view.
    public static void DrawLine(Vector3 start, Vector3 end) { }
}

public class GUISkin { }

public enum SendMessageOptions { DontRequireReceiver }

public class PlayerPrefs {
    static Dictionary<string, string> prefs = new Dictionary<string, string>();
    public static void SetString(string key, string value) { prefs[key] = value; }
    public static string GetString(string key) { return prefs.GetValueOrDefault(key, ""); }
}

public class Material {
    public Vector2 mainTextureOffset;
}

public class Renderer {
    public bool enabled = true;
    public Material material = new Material();
}

public class Transform {
    public Vector3 eulerAngles;
    public void Rotate(float x, float y, float z) {
        // Angles are added without wrapping, so they can go negative or past 360, unlike Unity's
        // eulerAngles, which stay in 0 to 360.
        eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class BoxCollider : Collider {
    public Vector3 center, size;
}

public class GameObject {
    // The objects of the scene that is loaded.
    public static List<GameObject> scene = new List<GameObject>();
    public string tag = "Untagged";
    public bool active = true;
    public Renderer renderer = new Renderer();
    public Transform transform = new Transform();
    public List<Component> components = new List<Component>();
    public Collider collider { get { return components.OfType<Collider>().FirstOrDefault(); } }

    public GameObject() { scene.Add(this); }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public static GameObject FindWithTag(string tag) {
        return scene.FirstOrDefault(g => g.active && g.tag == tag);
    }

    public void SendMessage(string methodName, object value, SendMessageOptions options) {
        // The options argument is ignored, and only public methods are found; Unity's SendMessage
        // also reaches private ones.
        foreach (Component component in components)
            component.GetType().GetMethod(methodName)?.Invoke(component, new[] { value });
    }
}

public enum iPhoneTouchPhase { Ended }

public struct iPhoneTouch {
    public Vector2 position;
    public iPhoneTouchPhase phase;
}

public class iPhoneInput {
    public static iPhoneTouch[] touches = new iPhoneTouch[0];
}

public class iPhoneKeyboard {
    // The keyboard opened last, which the player types into.
    public static iPhoneKeyboard last;
    public string text;
    public static iPhoneKeyboard Open(string text) {
        return last = new iPhoneKeyboard { text = text };
    }
}

public struct Ray {
    public Vector3 origin, direction;
}

public struct RaycastHit {
    public Collider collider;
}

// Looks straight down +z, one unit to a screen pixel.
public class Camera {
    public static Camera main = new Camera();
    public Ray ScreenPointToRay(Vector2 position) {
        return new Ray { origin = new Vector3(position.x, position.y, 0), direction = new Vector3(0, 0, 1) };
    }
}

public class Physics {
    // Hits the nearest box of an active object that the ray passes through.
    public static bool Raycast(Ray ray, out RaycastHit hit) {
        hit = new RaycastHit { collider = GameObject.scene.Where(g => g.active).Select(g => g.collider).OfType<BoxCollider>()
            .Where(box => Math.Abs(ray.origin.x - box.center.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - box.center.y) <= box.size.y / 2
                && box.center.z + box.size.z / 2 >= ray.origin.z)
            .OrderBy(box => box.center.z).FirstOrDefault() };
        return hit.collider != null;
    }
}

public class GUI {
    public static GUISkin skin;
    public static Color color = Color.white;
    // Each control drawn in this frame: kind, screen rect, text, and "red" where it was drawn red.
    public static List<string> drawn = new List<string>();
    static Stack<Vector2> groups = new Stack<Vector2>();
    static Vector2 offset;

    public static void BeginGroup(Rect position) {
        groups.Push(offset);
        offset = new Vector2(offset.x + position.x, offset.y + position.y);
    }

    public static void EndGroup() { offset = groups.Pop(); }

    public static void Box(Rect position, string text) { Draw("Box", position, text); }

    // True in the frame in which a touch ends inside it; touches have their origin bottom left, rects top left.
    public static bool Button(Rect position, string text) {
        Rect r = Draw("Button", position, text);
        return iPhoneInput.touches.Any(t => t.position.x >= r.x && t.position.x < r.x + r.width
            && Screen.height - t.position.y >= r.y && Screen.height - t.position.y < r.y + r.height);
    }

    static Rect Draw(string kind, Rect position, string text) {
        Rect r = new Rect(offset.x + position.x, offset.y + position.y, position.width, position.height);
        drawn.Add($"{kind} ({r.x}, {r.y}, {r.width}, {r.height}) \"{text}\"{(color.Equals(Color.red) ? " red" : "")}");
        return r;
    }
}

// The player loop, which Unity runs: Start once on every behaviour, then Update and OnGUI each frame on each
// behaviour of an active object, called by name, with GUI.skin null and GUI.color white.
public class Player {
    public static void Start() { Call("Start", GameObject.scene); }

    public static void Frame(float deltaTime, iPhoneTouch[] touches) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        iPhoneInput.touches = touches;
        GUI.drawn.Clear();
        Call("Update", GameObject.scene.Where(g => g.active));
        Call("OnGUI", GameObject.scene.Where(g => g.active));
    }

    static void Call(string methodName, IEnumerable<GameObject> objects) {
        foreach (GameObject g in objects)
            foreach (Component component in g.components) {
                GUI.skin = null;
                GUI.color = Color.white;
                // Only public parameterless methods are called here, while Unity also calls
                // private Start, Update and OnGUI.
                component.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(component, null);
            }
    }
}
