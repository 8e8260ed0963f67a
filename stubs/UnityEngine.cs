// Stand-in for the Unity 4 engine (UnityEngine.dll), which is not on these machines: only the
// members that the game's scripts call, plus Engine, the host loop that Unity runs itself and that
// the example and the tests drive here. Nothing is drawn, no sound is heard (a line says it was
// played), there are no parents in the hierarchy, and physics is gravity and velocity alone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds every object in Engine's single shared list, which each GameObject joins on
    /// construction and Engine.Clear empties. Awake and OnEnable run through Engine.Wake,
    /// SetActive(true) and Instantiate. Engine.Frame runs Start, Update and one gravity step, then
    /// removes destroyed objects and released keys.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        public static void Destroy(Object obj)
        {
            // The flag is set at once, so the object tests false straight away and no OnDisable or
            // OnDestroy is sent. Unity sends both messages and removes the object only at the end
            // of the frame.
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
        }

        // Only GameObjects are instantiated by the scripts. The copy is active and awake.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            // The clone is always active, whereas in Unity the copy of an inactive object stays
            // inactive. Components are copied shallowly, so fields that point at the source's own
            // objects still point there; Unity remaps such references to the copy.
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                MonoBehaviour behaviour = clone as MonoBehaviour;
                if (behaviour != null)
                    behaviour.awake = behaviour.started = false;
                copy.components.Add(clone);
            }
            copy.Wake();
            return copy;
        }

        // Components of the active objects, transforms included.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.live)
                .SelectMany(o => o.components.Prepend(o.transform)).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            ownTransform.gameObject = this;
            Engine.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get; private set; } = true;
        internal bool live { get { return activeSelf && !destroyed; } }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.live && o.name == name);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            if (value)
                Wake();
            else
                Send("OnDisable");
        }

        // Fields are wired when a component is added; its Awake and OnEnable wait for Engine.Wake,
        // activation or Instantiate.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        internal void Wake()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Wake();
        }

        internal void Send(string message)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                if (behaviour.awake && behaviour.enabled)
                    behaviour.Send(message);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled only changes a flag and sends neither OnEnable nor OnDisable, unlike
        /// Unity, which sends them when a script is toggled.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    // Unity's messages are the scripts' own methods (often private), found by name.
    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (enabled)
                Send("OnEnable");
        }
    }

    // Without parents, the local position is the position.
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion rotation { get; set; }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = new Quaternion { eulerAngles = value }; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void Rotate(Vector3 eulers)
        {
            Vector3 angles = eulerAngles + eulers;
            eulerAngles = new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }

        // ForceMode.Force: the push acts over one 0.02 s physics step.
        public void AddForce(float x, float y, float z)
        {
            velocity += new Vector3(x, y, z) * (0.02f / mass);
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();

        public void SetTexture(int nameID, Texture texture) { textures[nameID] = texture; }
        public Texture GetTexture(int nameID) { return textures.GetValueOrDefault(nameID); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play() { PlayOneShot(clip); }
        public void PlayOneShot(AudioClip sound) { Console.WriteLine("Sound: " + sound.name); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(float d, Vector2 a) { return new Vector2(d * a.x, d * a.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>
        /// Components print at full precision, whereas Unity rounds them to one decimal.
        /// </summary>
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
    }

    // A rotation kept as its Euler angles; turns add up, which is exact about one axis.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Color
    {
        public static Color black { get { return new Color(); } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Touch touch;

        public static int touchCount { get; internal set; }

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        // Like Unity, asking for a finger that is not down throws.
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount)
                throw new ArgumentException("Index out of bounds.");
            return touch;
        }
    }

    public enum RuntimePlatform { AndroidPlayer = 11 }

    public static class Application
    {
        /// <summary>
        /// This is fixed to AndroidPlayer, whereas Unity reports the platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.AndroidPlayer; } }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            // Only the name is recorded and printed; the current objects stay. Unity replaces the
            // scene with the loaded level.
            loadedLevelName = name;
            Console.WriteLine("Level loaded: " + name);
        }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Unity's own loop, which the host calls: it builds a screen, wakes it and runs its frames.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void Clear()
        {
            foreach (GameObject gameObject in objects.Where(o => o.activeSelf).ToList())
                gameObject.Send("OnDisable");
            foreach (GameObject gameObject in objects)
                Object.Destroy(gameObject);
            objects.Clear();
            Input.keysDown.Clear();
            Input.touchCount = 0;
            Input.mousePosition = new Vector3();
            Application.loadedLevelName = null;
            Time.deltaTime = 0;
        }

        // Awake and OnEnable for the wired scene's active objects.
        public static void Wake()
        {
            foreach (GameObject gameObject in objects.Where(o => o.activeSelf).ToList())
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
                    behaviour.Wake();
        }

        public static void SetTouch(float x, float y)
        {
            Input.touch = new Touch { position = new Vector2(x, y) };
            Input.touchCount = 1;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        // Down for the next frame only.
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
                if (Runs(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started))
                if (Runs(behaviour))
                    behaviour.Send("Update");
            foreach (GameObject gameObject in objects.Where(o => o.live))
            {
                Rigidbody body = gameObject.GetComponent<Rigidbody>();
                if (body == null)
                    continue;
                // Gravity is applied once per frame over the frame's whole length, with velocity
                // updated before position, and colliders are ignored. Unity steps physics in fixed
                // 0.02 s steps and resolves collisions. For example, a 0.5 s frame adds -4.905 to
                // the vertical velocity and then moves the object by the new velocity times 0.5.
                body.velocity += new Vector3(0, -9.81f * seconds, 0);
                gameObject.transform.position += body.velocity * seconds;
            }
            objects.RemoveAll(o => o.destroyed);
            Input.keysDown.Clear();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.live;
        }
    }
}
