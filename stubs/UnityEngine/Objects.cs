// Stand-in for the Unity engine's objects and components: only what the game's scripts call, plus
// what the host (example/ and tests/) needs to build scenes. It draws nothing, plays no sound and
// solves no physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Unity's null: a destroyed object equals null and is false as a bool.</summary>
    public class Object
    {
        internal virtual bool Alive => true;
        static bool Live(Object o) => o is not null && o.Alive;
        public static bool operator ==(Object a, Object b) => a is null || b is null ? !Live(a) && !Live(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Live(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys the object with its components at once.</summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            GameObject.all.Remove(obj);
        }

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal override bool Alive => !destroyed;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Adds a component; a script's Awake runs here.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Alive => gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the script's method of that name, private ones too, as the engine does.</summary>
        internal void Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>Rotate adds its angles here, which is exact for turns about one axis.</summary>
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform = value; value.children.Add(this); }
        }

        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    /// <summary>Mass 1 and no gravity; the host moves each non-kinematic body by its velocity every frame.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force;
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Light : Behaviour
    {
        public float intensity = 1, range = 10;
    }

    /// <summary>Plays nothing; it only records that it was told to play.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var value) ? value : default;
    }
}
