// Stand-in for the Unity engine: objects, game objects, components and their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>
        /// Destroys at once, sending OnDestroy and unlinking the hierarchy before returning,
        /// whereas Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Component c) c.DestroyComponent();
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.dontDestroyOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            roots.Add(this);
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Activation only sends Awake to components not yet awoken, and no OnEnable or
            // OnDisable is ever sent, whereas Unity sends them when activity changes.
            if (activeInHierarchy) PlayerLoop.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            if (type == typeof(RectTransform) && !(transform is RectTransform)) return ReplaceTransform();
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Register(c);
            if (activeInHierarchy) PlayerLoop.Awake(c);
            return c;
        }

        private RectTransform ReplaceTransform()
        {
            RectTransform rt = new RectTransform { gameObject = this };
            rt.CopyFrom(transform);
            components[components.IndexOf(transform)] = rt;
            transform = rt;
            return rt;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }
        private void CollectInChildren<T>(List<T> found)
        {
            found.AddRange(components.OfType<T>());
            // Children are searched whether active or not, whereas Unity's parameterless
            // GetComponentsInChildren skips inactive objects.
            foreach (Transform child in transform.children) child.gameObject.CollectInChildren(found);
        }

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyHierarchy();
            foreach (Component c in components.ToArray()) c.DestroyComponent();
            destroyed = true;
            transform.SetParent(null);
            roots.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal void DestroyComponent()
        {
            if (destroyed) return;
            destroyed = true;
            gameObject.components.Remove(this);
            if (this is MonoBehaviour mb && mb.awoken) PlayerLoop.Send(mb, "OnDestroy");
            PlayerLoop.Unregister(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag: toggling it sends no OnEnable or OnDisable, unlike Unity, which sends
        /// them; a disabled behaviour only drops out of RunFrame's passes.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            // Only Awake is sent, whereas Unity also sends OnEnable to a new ScriptableObject.
            PlayerLoop.Send(so, "Awake");
            return so;
        }
    }

    /// <summary>Runs the messages of Unity's player loop; the host calls RunFrame once a frame.</summary>
    public static class PlayerLoop
    {
        private static readonly List<Component> live = new List<Component>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void Register(Component c) { live.Add(c); }
        internal static void Unregister(Component c) { live.Remove(c); }
        internal static T[] Live<T>() { return live.OfType<T>().ToArray(); }

        internal static void Awaken(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (!c.destroyed) Awake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Awaken(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        public static void RunFrame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.started) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            // FixedUpdate runs exactly once a frame, before Update, and there is no LateUpdate or
            // coroutine step. Unity instead runs FixedUpdate on its own fixed timestep, zero or
            // more times a frame.
            foreach (MonoBehaviour mb in Running()) if (mb.started) Send(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in Running()) if (mb.started) Send(mb, "Update");
            Input.EndFrame();
        }

        private static IEnumerable<MonoBehaviour> Running()
        {
            return Live<MonoBehaviour>().Where(mb => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy);
        }

        internal static void Send(Object target, string message)
        {
            MethodInfo method = Find(target.GetType(), message);
            if (method == null) return;
            try { method.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        private static MethodInfo Find(Type type, string message)
        {
            if (messages.TryGetValue((type, message), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                found = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            return messages[(type, message)] = found;
        }
    }
}
