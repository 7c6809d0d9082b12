// Helpers the scene builders share: making objects, and the wiring pass that does what a scene's
// serialized fields would: own-component fields point at that component in the scene, and every other
// engine or NGUI field left empty gets a blank placeholder child.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static class SceneKit
    {
        /// <summary>A new object under parent (a root when null), active or not.</summary>
        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            if (!active) go.SetActive(false);
            return go;
        }

        /// <summary>A new object under parent with one component, returned.</summary>
        public static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component
        {
            return Obj(name, parent, active).AddComponent<T>();
        }

        /// <summary>A child of parent found or made along a path such as "a/b/c".</summary>
        public static GameObject Path(GameObject parent, string path)
        {
            GameObject cur = parent;
            foreach (string part in path.Split('/'))
            {
                Transform t = cur.transform.Find(part);
                cur = t != null ? t.gameObject : Obj(part, cur);
            }
            return cur;
        }

        /// <summary>A component on the object at path under parent, added when missing.</summary>
        public static T At<T>(GameObject parent, string path) where T : Component
        {
            GameObject go = Path(parent, path);
            T c = go.GetComponent<T>();
            return c != null ? c : go.AddComponent<T>();
        }

        /// <summary>
        /// Joins a tap on go to handler, as the scene file joins an NGUI button: a UIButton whose onClick
        /// list holds the handler, and a BoxCollider for the tap to hit. Returns go.
        /// </summary>
        public static GameObject Btn(GameObject go, EventDelegate.Callback handler)
        {
            UIButton b = go.GetComponent<UIButton>();
            if (b == null) b = go.AddComponent<UIButton>();
            b.onClick.Add(new EventDelegate(handler));
            if (go.GetComponent<Collider>() == null) go.AddComponent<BoxCollider>();
            return go;
        }

        /// <summary>The object at path under parent (made when missing), joined to handler as a button.</summary>
        public static GameObject Btn(GameObject parent, string path, EventDelegate.Callback handler)
        {
            return Btn(Path(parent, path), handler);
        }

        public static void Set(object target, string field, object value)
        {
            FieldInfo f = FindField(target.GetType(), field);
            if (f == null) throw new MissingFieldException(target.GetType().Name, field);
            f.SetValue(target, value);
        }

        public static object Get(object target, string field)
        {
            FieldInfo f = FindField(target.GetType(), field);
            if (f == null) throw new MissingFieldException(target.GetType().Name, field);
            return f.GetValue(target);
        }

        /// <summary>A field of the type or a base type, private or public.</summary>
        public static FieldInfo FindField(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            return null;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            // Hidden from the inspector: nothing could have been set there, so it stays as the code leaves it.
            if (f.GetCustomAttribute<HideInInspector>() != null) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }

        static bool IsOwn(Type t) { return t.Assembly == typeof(Player).Assembly; }

        /// <summary>
        /// Wires every component under root (prefab templates too): an own-component field left empty
        /// points at the first such component among the given scene objects; an engine or NGUI field
        /// left empty gets a blank placeholder child named after the field.
        /// </summary>
        public static void Wire(IEnumerable<GameObject> roots)
        {
            List<Component> all = new List<Component>();
            foreach (GameObject r in roots) all.AddRange(r.GetComponentsInChildren<Component>(true));
            foreach (Component c in all)
            {
                if (!IsOwn(c.GetType()) && !(c is UITweener)) continue;
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Serialized(f)) WireField(c, f, all);
            }
        }

        static void WireField(Component c, FieldInfo f, List<Component> all)
        {
            Type ft = f.FieldType;
            object v = f.GetValue(c);
            if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
            {
                Array arr = (Array)v;
                if (arr == null)
                {
                    f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    return;
                }
                for (int i = 0; i < arr.Length; i++)
                    if ((Object)arr.GetValue(i) == null)
                        arr.SetValue(Placeholder(c, ft.GetElementType(), f.Name + i, all), i);
                return;
            }
            if (!typeof(Object).IsAssignableFrom(ft) || (Object)v != null) return;
            f.SetValue(c, Placeholder(c, ft, f.Name, all));
        }

        static Object Placeholder(Component owner, Type t, string name, List<Component> all)
        {
            if (IsOwn(t))
            {
                foreach (Component c in all)
                    if (t.IsInstanceOfType(c)) return c;
                return null;
            }
            if (t == typeof(GameObject)) return Obj(name, owner.gameObject);
            if (t == typeof(Transform)) return Obj(name, owner.gameObject).transform;
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                Component comp = Obj(name, owner.gameObject).AddComponent(t);
                if (comp is Behaviour && comp is UITweener) ((Behaviour)comp).enabled = false;
                return comp;
            }
            if (t.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }
    }
}
