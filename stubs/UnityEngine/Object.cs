// Stand-in for UnityEngine.Object: names, destruction (a destroyed object compares equal to null,
// as in the engine), Instantiate (a deep copy of the hierarchy whose inner references point at
// the copies) and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1 }

    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
            go.transform.position = position;
            go.transform.localRotation = rotation;
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return CloneHierarchy(go);
            if (original is Component c)
            {
                var map = new Dictionary<Object, Object>();
                CloneHierarchy(c.gameObject, map);
                return map[c];
            }
            // A shallow copy: fields holding lists or other objects are shared with the original,
            // unlike Unity, which copies an asset's serialized data so the clone gets its own.
            Object asset = (Object)original.MemberwiseClone();
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map = null)
        {
            map = map ?? new Dictionary<Object, Object>();
            GameObject root = CopyObject(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component comp && !(comp is Transform)) Remap(comp, map);
            root.transform.SetParent(null);
            Player.Activate(root);
            return root;
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyFrom(source.transform);
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component comp in source.components)
            {
                if (comp is Transform) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // unlike Unity, where a clone keeps only serialized fields and the rest start at
                // their defaults; Remap then points Object references inside the hierarchy at the
                // copies.
                var clone = (Component)comp.MemberwiseClone();
                clone.Attach(copy);
                map[comp] = clone;
            }
            foreach (Transform child in source.transform.children) CopyObject(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Points the copied fields that refer into the source hierarchy at their copies.</summary>
        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(comp);
                    if (value is Object o && (object)o != null && map.TryGetValue(o, out Object copy))
                        f.SetValue(comp, copy);
                    else if (value is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var arrCopy = (Array)arr.Clone();
                        for (int i = 0; i < arrCopy.Length; i++)
                            if (arrCopy.GetValue(i) is Object e && map.TryGetValue(e, out Object ec)) arrCopy.SetValue(ec, i);
                        f.SetValue(comp, arrCopy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        var listCopy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) listCopy.Add(e is Object eo && map.TryGetValue(eo, out Object ec) ? ec : e);
                        f.SetValue(comp, listCopy);
                    }
                }
            }
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>The object goes at the end of the frame in which the delay has passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj != null) Player.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
    }
}
