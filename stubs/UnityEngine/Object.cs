// Stand-in for the Unity engine: Object, GameObject and the component lifecycle that the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null and tests false, as in Unity.
        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Plain reference equality, so a destroyed object is not Equals to null here even though
        /// == says it is; Unity's Equals treats a destroyed object as null, as its == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Copy(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copy(original, position, rotation); }

        public static void Destroy(Object o) { Host.doomed.Add(o); }

        public static void DestroyImmediate(Object o) { Host.DestroyNow(o); }

        /// <summary>
        /// The flag is ignored, and the one-argument form destroys registered assets too; Unity
        /// refuses to destroy an asset unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object o, bool allowDestroyingAssets) { Host.DestroyNow(o); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Host.Live())
                foreach (Component c in g.components)
                    if (c is T t) return t;
            return null;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? ((Component)o).gameObject;
            // On a child this marks its root, so the whole hierarchy survives loads; Unity only
            // accepts root objects and warns otherwise.
            g.transform.root.gameObject.keep = true;
        }

        // Copies the whole hierarchy, then points every reference into the original at its copy.
        static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            foreach (object c in map.Values.ToList())
                if (c is Component k && !(k is Transform)) Remap(k, map);
            if (!Host.building && copy.activeSelf) Host.Activation(copy, true);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) go.transform.Attach(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // Every field, private ones included, is copied as it stands, and plain class
                // objects stay shared with the original; Unity copies only serialized fields,
                // gives the rest their defaults, and copies serializable class values.
                var k = (Component)c.MemberwiseClone();
                k.Fresh();
                go.Attach(k);
                map[c] = k;
            }
            foreach (Transform t in source.transform.children) CopyTree(t.gameObject, go.transform, map);
            return go;
        }

        static object Swap(object v, Dictionary<object, object> map)
        {
            return v is Object o && map.TryGetValue(o, out object n) ? n : v;
        }

        static void Remap(Component k, Dictionary<object, object> map)
        {
            for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(k);
                    if (v is Array a)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) b.SetValue(Swap(b.GetValue(i), map), i);
                        f.SetValue(k, b);
                    }
                    else if (v is IList l && v.GetType().IsGenericType)
                    {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) n.Add(Swap(e, map));
                        f.SetValue(k, n);
                    }
                    else f.SetValue(k, Swap(v, map));
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, asset;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // In the running scene: not destroyed and not part of a registered asset.
        internal bool InScene { get { return !destroyed && !transform.root.gameObject.asset; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Host.building && InScene) Host.Activation(this, value);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is Behaviour b && !Host.building && InScene && activeInHierarchy) b.Wake();
            return c;
        }

        public void SendMessage(string methodName, object value)
        {
            // A message that no script handles is silently ignored here; Unity's default options
            // log an error when nothing receives it.
            foreach (Component c in components.ToArray())
                if (c is Behaviour b) b.Call(methodName, value);
        }

        /// <summary>
        /// Matches the whole name only; Unity also reads a name with slashes as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// A tag that no object carries gives null here, whether or not it is defined; Unity throws
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal virtual void Fresh() { }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform c in t.children) Collect(c, found);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool Alive { get { return on && awoken && !destroyed && gameObject.activeInHierarchy && gameObject.InScene; } }

        internal override void Fresh() { awoken = started = false; }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (on && !destroyed) Call("OnEnable");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Finds a message method by name at any access level, as the engine does.
        internal bool Call(string methodName, object arg = null)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                methods[(type, methodName)] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // The engine logs a script's exception and goes on with the frame.
                Debug.LogError(e.InnerException.ToString());
            }
            return true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }

        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(v => v.target == this && v.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class ExecuteInEditMode : Attribute { }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
