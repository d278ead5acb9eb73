// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI) and its host: it renders nothing and simulates no physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies get new components with default field values, no children and the default
        /// position, unlike Unity's Instantiate, which clones fields, children and transform.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var c in original.GetComponents<Component>().Where(c => c is not Transform))
                copy.Add((Component)Activator.CreateInstance(c.GetType()));
            return copy;
        }

        /// <summary>
        /// Removal is immediate here, and a destroyed object's children stay in the scene; Unity
        /// defers destruction to the end of the frame and destroys children too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c) c.gameObject.components.Remove(c);
            else Scene.objects.Remove((GameObject)obj);
        }

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public static class Scene
    {
        internal static List<GameObject> objects = new List<GameObject>();

        public static void Frame()
        {
            var all = objects.SelectMany(o => o.components).ToArray();
            foreach (var c in all.Where(c => !c.started))
            {
                c.started = true;
                c.Send("Start");
            }
            foreach (var c in all) c.Send("Update");
            Input.down = Input.up = false;
        }

        public static void Clear() => objects.Clear();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.objects.Add(this);
        }

        /// <summary>
        /// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
        /// active ones.
        /// </summary>
        public static GameObject Find(string name) => Scene.objects.Find(o => o.name == name);
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        /// <summary>
        /// Deactivating stops no Update here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A message that no component handles is silently ignored; Unity's SendMessage logs an
        /// error by default.
        /// </summary>
        public void SendMessage(string methodName, object value) => Array.ForEach(GetComponents<Component>(), c => c.Send(methodName, value));

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            c.Send("Awake");
            return c;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        Transform up;
        Vector3 local;
        public Quaternion rotation;
        /// <summary>
        /// Parent rotation and scale are ignored here; Unity applies them.
        /// </summary>
        public Vector3 position { get => up == null ? local : up.position + local; set => local = up == null ? value : value - up.position; }
        public Transform parent { set { var world = position; up = value; value?.children.Add(this); position = world; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.Find(c => c.gameObject.name == n);
        public Vector3 InverseTransformPoint(Vector3 p) => p - position;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        /// <summary>
        /// A zero vector gives NaN here, whereas Unity returns the zero vector.
        /// </summary>
        public Vector2 normalized => this / (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Abs(float f) => Math.Abs(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public static class Time
    {
        public static float deltaTime => 1 / 60f;
    }

    public static class Input
    {
        public static bool down, up;
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
    }

    public enum SystemLanguage { ChineseSimplified, English, Japanese }

    public static class Application
    {
        static CultureInfo ui => CultureInfo.CurrentUICulture;
        public static SystemLanguage systemLanguage => ui.Name.StartsWith("ja") ? SystemLanguage.Japanese
            : (ui.Name + ui.Parent.Name).Contains("zh-Hans") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Social
    {
        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard asked for");
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
    }

    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public struct JointMotor2D { public float maxMotorTorque, motorSpeed; }

    public class HingeJoint2D : Component { public Vector2 anchor; public bool useMotor; public JointMotor2D motor; }

    public class SpringJoint : Component { }
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass;
    }

    public class Collider2D : Component { }
    public struct Bounds { public Vector3 size; }

    public class BoxCollider2D : Collider2D { public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) }; }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Component { public float fillAmount; }
    public class Text : Component { public string text; }
}
