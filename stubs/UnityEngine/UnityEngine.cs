// A stand-in for the Unity engine, and no engine: only the members that src/ calls, and the few a
// host needs to build a scene in code and send its messages. No physics, rendering, scene files or
// frame loop: the host plays those parts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // A new object named "<name>(Clone)" at that place, with a component of the original's type.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            // Unity copies the original's whole object, with its components, field values and
            // children. The clone here gets only a new component of the original's type, with
            // default fields.
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)clone.AddComponent(original.GetType());
        }

        // Takes a GameObject out of the scene.
        public static void Destroy(Object obj)
        {
            // Removes the object at once and ignores anything but a GameObject. Unity destroys at
            // the end of the frame and can also destroy a single component.
            if (obj is GameObject gameObject)
            {
                GameObject.scene.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }
        /// <summary>
        /// This is only a flag, and Find and SendMessage ignore it, unlike Unity, whose Find
        /// returns only active objects.
        /// </summary>
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        // The first object in the scene with that name, or null.
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method, private or not, on each MonoBehaviour of the object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no behaviour has is skipped silently. Unity's SendMessage logs an
            // error by default when nothing receives it.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var arguments = method?.GetParameters().Length > 0 ? new[] { value } : null;
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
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
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Vector3 velocity { get; set; }

        /// <summary>
        /// Moves the body at once, with no physics step; velocity never moves anything here.
        /// </summary>
        public void MovePosition(Vector3 position) => this.position = position;
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<int, float> times = new Dictionary<int, float>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        // Plays the layer from normalizedTime; the state's name is not kept.
        public void Play(string stateName, int layer, float normalizedTime) => times[layer] = normalizedTime;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = times.GetValueOrDefault(layerIndex) };
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public struct ParticleCollisionEvent
    {
    }

    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        Space, B, E, F, LeftControl, LeftArrow, RightArrow, UpArrow
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        // Set by the host: an axis, and at each frame the keys held in it.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetKeys(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static void ResetInputAxes()
        {
            axes.Clear();
            held.Clear();
            heldBefore.Clear();
        }

        /// <summary>
        /// An axis that was never set gives 0 here, while Unity throws for an axis that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
    }

    public static class Time
    {
        // Set by the host: a frame's length, and the fixed step.
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Turns the point: p + w·t + u × t, where u is the vector part and t = 2(u × p).
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var u = new Vector3(rotation.x, rotation.y, rotation.z);
            var t = Cross(u, point) * 2;
            return point + t * rotation.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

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
    public static class SceneManager
    {
        // The build index last loaded, for the host to read; -1 before any.
        public static int loadedBuildIndex = -1;

        /// <summary>
        /// Only records the index. Unity also replaces the scene's objects, which here stay in the
        /// list.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => loadedBuildIndex = sceneBuildIndex;
    }
}
