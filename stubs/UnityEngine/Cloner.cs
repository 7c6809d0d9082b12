// Stand-in for Unity's Instantiate (UnityEngine): clones a GameObject with its children and components;
// references inside the clone to the original's own parts point at the clone's parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(srcGo, null, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Value is Component && !(p.Value is Transform)) Remap((Component)p.Value, map);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Value is Component && !(p.Value is Transform)) Engine.ComponentAddedQuiet((Component)p.Value);
            Engine.ActivateClone(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.selfActive = src.selfActive;
            map[src] = go;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            if (parent != null)
            {
                t.parentT = parent;
                parent.children.Add(t);
            }
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)c.ShallowCopy();
                cc.go = go;
                cc.destroyed = false;
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null) Engine.ResetBehaviour(mb);
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform ch in st.children) CopyTree(ch.gameObject, t, map);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fs;
            if (fieldCache.TryGetValue(type, out fs)) return fs;
            List<FieldInfo> list = new List<FieldInfo>();
            // Private fields are gathered as well as public ones, so references in fields Unity
            // would not serialize also get pointed at the clone's parts; Unity's Instantiate
            // remaps only serialized fields.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.FieldType.IsPrimitive && f.FieldType != typeof(string)) list.Add(f);
            fs = list.ToArray();
            fieldCache[type] = fs;
            return fs;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v == null) continue;
                object nv = RemapValue(v, map);
                if (!ReferenceEquals(nv, v)) f.SetValue(c, nv);
            }
        }

        static object RemapValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (o != null)
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : v;
            }
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    object e = copy.GetValue(i);
                    if (e != null) copy.SetValue(RemapValue(e, map), i);
                }
                return copy;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) list.Add(e == null ? null : RemapValue(e, map));
                return list;
            }
            // Any other reference stays shared by the original and the clone, such as an instance
            // of a serializable class. Unity's Instantiate gives the clone its own copy of such
            // serialized class fields.
            return v;
        }
    }
}
