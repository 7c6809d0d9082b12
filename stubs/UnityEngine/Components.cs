// Stand-in for Unity's built-in components (UnityEngine), written from what the game's scripts call.
// Physics is plain: a Rigidbody moves its transform by its velocity each fixed step, and colliders whose
// boxes (position and size, rotation ignored) start or stop overlapping get OnTriggerEnter/OnTriggerExit
// when one of the two is a trigger; raycasts find nothing. Animator, AudioSource, ParticleSystem,
// Renderer and Camera hold what is set on them and do nothing else.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        /// <summary>
        /// The force is added straight to the velocity, with no mass or time step. Unity's default
        /// force mode scales it by both.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    public class Collider : Component
    {
        bool on = true;
        public bool isTrigger;
        public bool enabled { get { return on; } set { on = value; } }
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = Vector3.Scale(Size, transform.lossyScale);
            s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            Vector3 c = transform.TransformPoint(Center);
            min = c - s / 2f;
            max = c + s / 2f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Size { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
        internal override Vector3 Center { get { return center; } }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Enemy", "Track" };
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();

        internal static void Clear() { colliders.Clear(); touching.Clear(); pairs.Clear(); }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { hit = new RaycastHit(); return false; }

        static bool Live(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in AllBodies())
                if (!rb.isKinematic && rb.velocity.sqrMagnitude > 0) rb.transform.position += rb.velocity * dt;

            List<Collider> live = colliders.FindAll(Live);
            Vector3[] mins = new Vector3[live.Count], maxs = new Vector3[live.Count];
            for (int i = 0; i < live.Count; i++) live[i].Bounds(out mins[i], out maxs[i]);
            HashSet<long> now = new HashSet<long>();
            List<Collider[]> entered = new List<Collider[]>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // A pair is reported when one of the two is a trigger; Unity also requires a
                    // Rigidbody on one of the two objects.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject) continue;
                    if (maxs[i].x < mins[j].x || maxs[j].x < mins[i].x || maxs[i].y < mins[j].y || maxs[j].y < mins[i].y
                        || maxs[i].z < mins[j].z || maxs[j].z < mins[i].z) continue;
                    long key = Key(a, b);
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new[] { a, b });
                    pairs[key] = new[] { a, b };
                }
            List<Collider[]> exited = new List<Collider[]>();
            foreach (long key in touching)
                if (!now.Contains(key)) { exited.Add(pairs[key]); pairs.Remove(key); }
            touching.Clear();
            touching.UnionWith(now);
            foreach (Collider[] p in entered) Notify(p[0], p[1], "OnTriggerEnter");
            foreach (Collider[] p in exited) Notify(p[0], p[1], "OnTriggerExit");
        }

        static long Key(Collider a, Collider b)
        {
            int x = Math.Min(a.GetInstanceID(), b.GetInstanceID()), y = Math.Max(a.GetInstanceID(), b.GetInstanceID());
            return ((long)x << 32) | (uint)y;
        }

        static void Notify(Collider a, Collider b, string message)
        {
            Send(a, b, message);
            Send(b, a, message);
        }
        static void Send(Collider self, Collider other, string message)
        {
            if (self.destroyed || other.destroyed) return;
            GameObject go = self.gameObject;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed) Messages.Call(mb, message, other, true);
            }
            Rigidbody rb = go.transform.parent == null ? null : go.transform.parent.GetComponentInParent<Rigidbody>();
            if (rb != null && go.GetComponent<Rigidbody>() == null)
                foreach (Component c in rb.gameObject.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed) Messages.Call(mb, message, other, true);
                }
        }

        static IEnumerable<Rigidbody> AllBodies()
        {
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy)
                {
                    Rigidbody rb = go.GetComponent<Rigidbody>();
                    if (rb != null) yield return rb;
                }
        }
    }

    public class Texture : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1f;
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }
        /// <summary>Plain: no projection, the point stays as it is.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true after Play until Stop is called, even for a clip that is not
        /// looped. In Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Pause() { }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// This is always false, even for the state the animator is in. Unity answers true when the
        /// name matches the current state.
        /// </summary>
        public bool IsName(string name) { return false; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool v) { parameters[name] = v; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }
    }

    public static class GUI
    {
        /// <summary>
        /// This always gives false and draws nothing. Unity's GUI.Button draws the button and gives
        /// true when it is clicked.
        /// </summary>
        public static bool Button(Rect r, string text) { return false; }
    }
    public static class GUILayout
    {
        public static void Label(string text) { }
        public static bool Button(string text) { return false; }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
