// Stand-in for UnityEngine.GameObject: a named object in the scene's hierarchy carrying
// components. Adding a component runs its Awake (and OnEnable) when the object is active in the
// scene; SetActive runs OnEnable/OnDisable down the hierarchy; SendMessage calls a method by name
// on every script of the object, which is how the host delivers clicks and the device its answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool sceneRoot;
        internal bool keepOnLoad;

        public GameObject(string name) : this(name, false)
        {
            Player.AddRoot(this);
        }

        /// <summary>An object that is not in the scene yet: an asset, or a copy being built.</summary>
        internal GameObject(string name, bool unused)
        {
            this.name = name;
            activeSelf = true;
            var t = new Transform();
            t.Attach(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene { get { return !destroyed && transform.root.gameObject.sceneRoot; } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            var comp = (Component)Activator.CreateInstance(type, true);
            comp.Attach(this);
            comp.FillReferences();
            if (InScene && activeInHierarchy) Player.Wake(comp);
            return comp;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool before = InScene && activeInHierarchy;
            activeSelf = value;
            bool after = InScene && activeInHierarchy;
            if (before != after) Player.Propagate(this, after);
        }

        /// <summary>Finds an active object in the scene by name, or by a path such as "UI Root/Panel".</summary>
        public static GameObject Find(string name)
        {
            return Player.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && (go.name == name || name.Contains("/") && (go.transform.Path == name || go.transform.Path.EndsWith("/" + name))));
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }

        /// <summary>Calls the method of that name on every script of the object, with the value when the method takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component comp in components.ToArray())
            {
                MethodInfo m = Player.FindMethod(comp.GetType(), methodName);
                if (m == null) continue;
                if (value != null) m = comp.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(o => o.Name == methodName && o.GetParameters().Length == 1 && Fits(value, o.GetParameters()[0].ParameterType)) ?? m;
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
                Player.Call(comp, m, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Whether the value converts to the type (to an enum only as one of its names or values), as the engine picks an overload by the value's type.</summary>
        static bool Fits(object value, Type type)
        {
            try { object v = Convert(value, type); return v != null && (!type.IsEnum || Enum.IsDefined(type, v)); }
            catch (Exception) { return false; }
        }

        /// <summary>The value as the parameter's type; a name given for a script is the object of that name.</summary>
        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (typeof(Component).IsAssignableFrom(type)) return Find(value.ToString())?.GetComponent(type);
            if (type.IsEnum) return Enum.Parse(type, value.ToString());
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class Component : Object
    {
        GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        internal void Attach(GameObject go)
        {
            owner = go;
            awoken = started = false;
            go.components.Add(this);
        }

        /// <summary>
        /// Stands in for the references a scene would hold: each empty public or [SerializeField]
        /// field of a game script whose type is an engine or widget type gets a blank child object
        /// (named after the field) carrying it.
        /// </summary>
        internal void FillReferences()
        {
            Assembly engine = typeof(Object).Assembly;
            for (Type t = GetType(); t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsDefined(typeof(SerializeField)) || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector));
                    Type ft = f.FieldType;
                    if (!serialized || f.IsInitOnly || ft.Assembly != engine || !typeof(Object).IsAssignableFrom(ft) || ft.IsAbstract || f.GetValue(this) != null)
                        continue;
                    object value;
                    if (typeof(Component).IsAssignableFrom(ft) || ft == typeof(GameObject))
                    {
                        var child = new GameObject(f.Name, false);
                        value = ft == typeof(GameObject) ? child : ft == typeof(Transform) ? child.transform : (object)child.AddComponent(ft);
                        child.transform.SetParent(transform);
                    }
                    else
                    {
                        var asset = (Object)Activator.CreateInstance(ft, true);
                        asset.name = f.Name;
                        value = asset;
                    }
                    f.SetValue(this, value);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.InScene && gameObject.activeInHierarchy)
                    Player.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method of this script once the delay has passed.</summary>
        public void Invoke(string methodName, float time) { Player.AddInvoke(this, methodName, time); }

        /// <summary>Drops the named call of this script still pending, or with no name all of them.</summary>
        public void CancelInvoke(string methodName = null) { Player.CancelInvoke(this, methodName); }

        /// <summary>Runs the routine up to its first yield now, then on from the frame loop.</summary>
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Player.StartCoroutine(this, routine); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal float waitUntil;
        internal Coroutine waitFor;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
