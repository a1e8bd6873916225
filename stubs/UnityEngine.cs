// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, doing that work for real on a 1080 x 1920 screen with no renderer. The
// frame loop, scenes and input live in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object o)
        {
            if (!o) return;
            if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; return; }
            var g = (GameObject)o;
            foreach (var b in g.components.OfType<MonoBehaviour>()) Player.Send(b, "OnDestroy");
            foreach (var part in g.components) part.destroyed = true;
            g.destroyed = true;
            g.transform.SetParent(null);
            Player.s.objects.Remove(g);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public GameObject()
        {
            name = "New Game Object";
            AddComponent<RectTransform>();
            Player.s.objects.Add(this);
        }

        public static GameObject Find(string name) => Player.s.objects.FirstOrDefault(o => o.active && o.name == name);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Player.Send(b, "Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => active = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Player.Routine { owner = this, it = routine };
            Player.s.routines.Add(r);
            Player.Step(r);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 lossyScale => parent == null ? localScale
            : new Vector3(parent.lossyScale.x * localScale.x, parent.lossyScale.y * localScale.y, parent.lossyScale.z * localScale.z);

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }

        public void SetAsFirstSibling()
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
        public void Rotate(Vector3 axis, float angle) => rotation = Quaternion.Euler(rotation.eulerAngles + axis * angle);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchorMin, anchorMax;
        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }

    public struct Rect
    {
        public float width, height;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    /// <summary>Holds a rotation as Euler angles, each kept within 0 to 360 degrees as the engine reports them.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        static float Wrap(float angle) => (angle % 360 + 360) % 360;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        internal static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
    }

    public static class Mathf
    {
        public static float Cos(float f) => MathF.Cos(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Time
    {
        public static float deltaTime => Player.step;
        public static float time => Player.s.frame * Player.step;
        public static float fixedTime => time;
        public static float timeSinceLevelLoad => (Player.s.frame - Player.s.levelFrame) * Player.step;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Player.s.tapped;
    }

    public static class Random
    {
        public static int Range(int min, int max) => max <= min ? min : Player.s.random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)Player.s.random.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) => Player.s.prefs.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => Player.s.prefs[key] = value;
    }

    public static class Resources
    {
        /// <summary>A clip named after the file of that name in Resources beside the program, else null.</summary>
        public static Object Load(string path) =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0 ? new AudioClip { name = path } : null;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1;
    }

    public static class AudioListener
    {
        public static bool pause { get => Player.s.paused; set => Player.s.paused = value; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!AudioListener.pause) Debug.Log("sound: " + clip.name);
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public Vector2 offset;
        public float radius;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static void Space(float pixels) { }
        public static bool Button(string text) => Player.s.guiClicks.Contains(text);

        /// <summary>What was typed since the last frame, else the text it was given.</summary>
        public static string TextField(string text)
        {
            var typed = Player.s.typed ?? text;
            Player.s.typed = null;
            return typed;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();
        public ButtonClickedEvent onClick { get; } = new();

        public class ButtonClickedEvent
        {
            Action calls;
            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The scene switches at the end of the frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Player.s.nextScene = sceneName;
    }
}
