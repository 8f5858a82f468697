// Stand-in for the engine's player loop (not a UnityEngine API): the scene's root objects, the
// frame loop (Start once, Update, Invoke, coroutines, LateUpdate, end-of-frame destruction, level
// loading), the scene table that Application.LoadLevel loads from, and the text renderer that lists
// what is on screen, and the queue of the device's UnitySendMessage answers. The host and the
// tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Queue<(string obj, string method, string text)> messages = new Queue<(string, string, string)>();
        static string pendingLevel;
        static bool inFrame;

        /// <summary>Exceptions thrown by scripts, logged and swallowed as the engine does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Names a scene: Application.LoadLevel(name) clears the scene and runs the builder.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Drops the whole scene, its timers and the clock, as a new start of the player.</summary>
        public static void Reset()
        {
            roots.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); Exceptions.Clear(); messages.Clear();
            Resources.UnloadAll();
            pendingLevel = null;
            inFrame = false;
            Time.time = 0f;
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            inFrame = true;
            Time.time += Time.deltaTime;
            for (int n = messages.Count; n > 0; n--)
            {
                var msg = messages.Dequeue();
                GameObject target = GameObject.Find(msg.obj);
                if (target == null) Debug.LogError("UnitySendMessage: no object " + msg.obj);
                else target.SendMessage(msg.method, msg.text);
            }
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
                if (!b.started && IsLive(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (IsLive(b)) Send(b, "Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner != null) Call(inv.owner, FindMethod(inv.owner.GetType(), inv.method), null);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Time.time + 1e-4f < c.waitUntil || c.waitFor != null && !c.waitFor.done) continue;
                Step(c);
            }
            foreach (MonoBehaviour b in live)
                if (IsLive(b)) Send(b, "LateUpdate");
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            inFrame = false;
            if (pendingLevel != null) LoadLevel(pendingLevel);
        }

        /// <summary>What is on screen: the text of every active label and the sprite of every active sprite, by object path.</summary>
        public static List<string> Render()
        {
            var lines = new List<string>();
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is UILabel label && label.enabled && !string.IsNullOrEmpty(label.text))
                        lines.Add(go.transform.Path + ": " + label.text);
                    else if (c is UISprite sprite && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
                        lines.Add(go.transform.Path + " [" + sprite.spriteName + (sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("0.##") : "") + "]");
                }
            }
            return lines;
        }

        /// <summary>A message from the device's native side (UnitySendMessage): GameObject.Find(obj).SendMessage(method, text) at the next frame.</summary>
        public static void UnitySendMessage(string obj, string method, string text) { messages.Enqueue((obj, method, text)); }

        internal static void AddRoot(GameObject go) { go.sceneRoot = true; roots.Add(go); }

        internal static void RemoveRoot(GameObject go) { go.sceneRoot = false; roots.Remove(go); }

        /// <summary>Every object in the scene, parents before children.</summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToList())
                foreach (GameObject go in Subtree(root)) yield return go;
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject sub in Subtree(child.gameObject)) yield return sub;
        }

        static List<MonoBehaviour> Live()
        {
            return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();
        }

        static bool IsLive(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.InScene && b.gameObject.activeInHierarchy; }

        /// <summary>Brings a copy into the scene as a root and wakes its scripts.</summary>
        internal static void Activate(GameObject root)
        {
            AddRoot(root);
            if (root.activeInHierarchy) Propagate(root, true);
        }

        internal static void Wake(Component comp)
        {
            if (!(comp is MonoBehaviour b)) { comp.awoken = true; return; }
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        /// <summary>Runs Awake/OnEnable (or OnDisable) on the scripts of an object and its active children.</summary>
        internal static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToList())
            {
                if (active) Wake(c);
                else if (c is MonoBehaviour b && b.awoken && b.enabled) Send(b, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Propagate(child.gameObject, active);
        }

        internal static void Send(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m != null) Call(c, m, null);
        }

        /// <summary>The script's own method of that name, public or not, the most derived first.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            // A method whose first parameter is required still matches here, unlike Unity, which
            // reports an error for Update or Start declared with parameters; Call then passes
            // Type.Missing for that parameter when no argument is given.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Skip(1).All(p => p.IsOptional)).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }

        internal static void Call(Component target, MethodInfo m, object[] args)
        {
            if (m == null || target.destroyed) return;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Select((p, i) => args != null && i < args.Length ? args[i] : Type.Missing).ToArray());
                // Any called method that returns IEnumerator becomes a coroutine here, Update and
                // LateUpdate included, which would then start a new coroutine every frame; Unity
                // instead logs an error that Update cannot be a coroutine.
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, Time.time + delay));
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method)); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Exceptions.Add(e); Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); break; }
                if (!more) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (current is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                else if (current is Coroutine other) c.waitFor = other;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.InScene && go.activeInHierarchy) Propagate(go, false);
                foreach (GameObject sub in Subtree(go).ToList())
                {
                    foreach (Component c in sub.components) { if (c.awoken) Send(c, "OnDestroy"); c.destroyed = true; }
                    sub.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else if (go.sceneRoot) RemoveRoot(go);
            }
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour b && b.awoken && b.enabled && comp.gameObject.activeInHierarchy) Send(b, "OnDisable");
                if (comp.awoken) Send(comp, "OnDestroy");
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static void LoadLevel(string name)
        {
            if (inFrame) { pendingLevel = name; return; }
            pendingLevel = null;
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject root in roots.Where(r => !r.keepOnLoad).ToList()) DestroyNow(root);
            invokes.RemoveAll(i => i.owner == null);
            build();
        }
    }
}
