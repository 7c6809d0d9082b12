// Stand-in for Unity's player loop (UnityEngine): the frame loop that the host drives, lifecycle
// messages, Invoke, coroutines, destruction, scene loading and the plain trigger physics. Also Time,
// Application, Resources, Input, Debug, Screen and SystemInfo. Written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine stand-in: scenes, frames, keys and Android messages.</summary>
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Queue<string[]> messages = new Queue<string[]>();
        static readonly List<Exception> exceptions = new List<Exception>();
        static int building;
        static string pendingLevel;
        static AsyncOperation pendingAsync;
        static float fixedAccumulator;

        /// <summary>Scene builders by scene name, as the host registers them.</summary>
        public static void RegisterScene(string sceneName, Action builder) { scenes[sceneName] = builder; }
        /// <summary>Exceptions thrown by the game's code in messages, invokes and coroutines.</summary>
        public static List<Exception> Exceptions { get { return exceptions; } }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Folder of the data tables (Resources/NAME.txt); the build output by default.</summary>
        public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Forgets every object and resets the clock, for a new run in the same process.</summary>
        public static void Reset()
        {
            // The last run's objects are gone, as they are for a new player: `== null` holds for them.
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
            messages.Clear(); exceptions.Clear(); scenes.Clear();
            building = 0; pendingLevel = null; pendingAsync = null; fixedAccumulator = 0;
            Time.Reset(); Input.Clear(); Physics.Clear(); QuitRequested = false;
            Application.loadedLevelName = "";
        }

        /// <summary>Loads a scene now, as the player does for the first scene.</summary>
        public static void LoadFirstScene(string sceneName) { LoadLevelNow(sceneName); }

        /// <summary>
        /// Runs one frame of dt seconds; duringUpdate runs after every Update, as NGUI's input does, so
        /// what it turns on starts next frame.
        /// </summary>
        public static void Frame(float dt, Action duringUpdate = null)
        {
            Time.BeginFrame(dt);
            while (messages.Count > 0)
            {
                string[] m = messages.Dequeue();
                GameObject target = GameObject.Find(m[0]);
                if (target == null) Debug.Log("UnitySendMessage: no object " + m[0]);
                else target.SendMessage(m[1], m[2], SendMessageOptions.DontRequireReceiver);
            }
            StartPending();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixed = true;
                CallAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixed = false;
            }
            CallAll("Update");
            if (duringUpdate != null) Safe(duringUpdate);
            RunInvokes();
            RunCoroutines(false);
            CallAll("LateUpdate");
            RunCoroutines(true);
            RunDestroyQueue();
            Input.Clear();
            if (pendingAsync != null) pendingAsync.Advance();
            if (pendingLevel != null)
            {
                string lvl = pendingLevel;
                pendingLevel = null;
                LoadLevelNow(lvl);
            }
        }

        /// <summary>Runs frames at 60 a second for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame(1f / 60f);
        }

        /// <summary>Queues a message as the Android side's UnitySendMessage does; it arrives next frame.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            messages.Enqueue(new[] { objectName, methodName, message });
        }

        /// <summary>Every live object, in the order they were made (prefab templates left out).</summary>
        public static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.isAsset) yield return go;
        }

        /// <summary>Runs a scene builder's code with messages held back until it is done, as a scene load does.</summary>
        public static void Build(Action build)
        {
            int first = objects.Count;
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0)
                foreach (GameObject go in objects.GetRange(first, objects.Count - first).ToArray())
                    if (go.activeInHierarchy) ActivateObject(go);
        }

        /// <summary>Marks a GameObject, with its children, as a prefab: kept out of the scene until cloned.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            List<GameObject> before = ActiveSubtree(go);
            go.isAsset = true;
            ApplyActivation(go, before);
            return go;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            ComponentAddedQuiet(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (building == 0 && c.go.activeInHierarchy && mb != null) Activate(mb);
        }

        /// <summary>Registers a component for messages and physics without waking it (clones wake together).</summary>
        internal static void ComponentAddedQuiet(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) behaviours.Add(mb);
            Collider col = c as Collider;
            if (col != null) Physics.colliders.Add(col);
        }
        internal static void ResetBehaviour(MonoBehaviour mb)
        {
            mb.awoken = mb.started = mb.enableCalled = false;
        }
        internal static void ActivateClone(GameObject go)
        {
            if (building > 0) return;
            List<GameObject> all = new List<GameObject>();
            Collect(go, all, true);
            foreach (GameObject g in all) ActivateObject(g);
        }

        public static void ReportException(Exception ex)
        {
            exceptions.Add(ex);
            Console.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        static void Safe(Action a)
        {
            try { a(); } catch (Exception ex) { ReportException(ex); }
        }

        // ---- activation ----
        internal static List<GameObject> ActiveSubtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(root, list, true);
            return list;
        }
        static void Collect(GameObject go, List<GameObject> list, bool onlyActive)
        {
            if (onlyActive && !go.activeInHierarchy) return;
            list.Add(go);
            foreach (Transform c in go.transform.children) Collect(c.gameObject, list, onlyActive);
        }
        internal static void ApplyActivation(GameObject root, List<GameObject> before)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(root, all, false);
            HashSet<GameObject> was = new HashSet<GameObject>(before);
            foreach (GameObject go in all)
            {
                bool now = go.activeInHierarchy;
                if (now && !was.Contains(go) && building == 0) ActivateObject(go);
                else if (!now && was.Contains(go)) DeactivateObject(go);
            }
        }
        static void ActivateObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && go.activeInHierarchy) Activate(mb);
            }
        }
        static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake", null, false);
            }
            if (mb.isEnabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.enableCalled = true;
                Messages.Call(mb, "OnEnable", null, false);
            }
        }
        static void DeactivateObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                StopCoroutines(mb);
                if (mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Messages.Call(mb, "OnDisable", null, false);
                }
            }
        }
        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || building > 0 || b.go == null || !b.go.activeInHierarchy || !mb.awoken) return;
            if (b.isEnabled && !mb.enableCalled)
            {
                mb.enableCalled = true;
                Messages.Call(mb, "OnEnable", null, false);
            }
            else if (!b.isEnabled && mb.enableCalled)
            {
                mb.enableCalled = false;
                Messages.Call(mb, "OnDisable", null, false);
            }
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.isEnabled && mb.awoken && mb.go.activeInHierarchy; }

        static void StartPending()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Messages.Call(mb, "Start", null, false);
                }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                // What was turned on during this frame starts next frame.
                if (!Runs(mb) || !mb.started) continue;
                Messages.Call(mb, message, null, false);
            }
        }

        /// <summary>Calls OnApplicationPause/OnApplicationQuit on every live behaviour.</summary>
        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.go.activeInHierarchy) Messages.Call(mb, message, arg, arg != null);
        }

        // ---- invoke ----
        class InvokeEntry { public MonoBehaviour mb; public string name; public float time; public float rate; }

        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { mb = mb, name = name, time = Time.time + Math.Max(0f, delay), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name));
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e)) continue;
                if (e.mb.destroyed) { invokes.Remove(e); continue; }
                if (Time.time < e.time) continue;
                if (e.rate > 0) e.time += e.rate; else invokes.Remove(e);
                if (e.rate > 0 && (!e.mb.isEnabled || !e.mb.go.activeInHierarchy)) continue;
                Messages.Invoke(e.mb, e.name);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = mb };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == (object)mb)
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                if (c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
                if (c.waitEndOfFrame != endOfFrame || c.frame == Time.frameCount && !endOfFrame) continue;
                if (!Ready(c.waitFor)) continue;
                Step(c);
            }
        }
        static bool Ready(object w)
        {
            if (w == null) return true;
            WaitForSeconds ws = w as WaitForSeconds;
            if (ws != null) return Time.time >= ws.until;
            Coroutine co = w as Coroutine;
            if (co != null) return co.done;
            AsyncOperation ao = w as AsyncOperation;
            if (ao != null) return ao.isDone;
            return true;
        }
        static void Step(Coroutine c)
        {
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { ReportException(ex); more = false; c.stack.Clear(); }
                if (c.done) return;
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    if (top is CustomYieldInstruction) { Wait(c, null); return; }
                    continue;
                }
                object y = top.Current;
                if (top is CustomYieldInstruction) { Wait(c, null); return; }
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { c.stack.Push(nested); continue; }
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) ws.until = Time.time + ws.seconds;
                Wait(c, y);
                return;
            }
        }
        static void Wait(Coroutine c, object y)
        {
            c.waitFor = y is WaitForEndOfFrame ? null : y;
            c.waitEndOfFrame = y is WaitForEndOfFrame;
            c.frame = Time.frameCount;
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        static void RunDestroyQueue()
        {
            foreach (KeyValuePair<Object, float> e in destroyQueue.ToArray())
                if (Time.time >= e.Value)
                {
                    destroyQueue.Remove(e);
                    DestroyNow(e.Key);
                }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
                if (go.activeInHierarchy) DeactivateObject(go);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                objects.Remove(go);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Messages.Call(mb, "OnDisable", null, false);
                }
                DestroyComponent(comp);
                comp.go.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy", null, false);
                behaviours.Remove(mb);
                invokes.RemoveAll(e => e.mb == (object)mb);
                StopCoroutines(mb);
            }
            Collider col = c as Collider;
            if (col != null) Physics.colliders.Remove(col);
            c.destroyed = true;
        }

        // ---- scenes ----
        internal static void RequestLevel(string name) { pendingLevel = name; }
        internal static AsyncOperation RequestLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.sceneName = name;
            pendingAsync = op;
            return op;
        }
        internal static void AsyncReady(AsyncOperation op)
        {
            if (pendingAsync == op) pendingAsync = null;
            LoadLevelNow(op.sceneName);
        }
        static void LoadLevelNow(string name)
        {
            Action builder;
            if (!scenes.TryGetValue(name, out builder))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentT == null && !go.keepOnLoad) DestroyNow(go);
            destroyQueue.RemoveAll(e => e.Key == null);
            Application.loadedLevelName = name;
            Console.WriteLine("[scene] " + name);
            Build(builder);
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal bool waitEndOfFrame, done;
        internal int frame;
    }
    /// <summary>A yield that waits while keepWaiting is true (WWW is one).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        bool allow = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation
        {
            get { return allow; }
            set { allow = value; }
        }
        // The load climbs 0.3 a frame to 0.9, then waits for activation.
        internal void Advance()
        {
            if (isDone) return;
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.3f);
            else if (allow)
            {
                progress = 1f;
                isDone = true;
                Engine.AsyncReady(this);
            }
        }
    }

    public static class Time
    {
        static float dt, udt;
        internal static bool inFixed;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } }
        public static float unscaledDeltaTime { get { return udt; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Advances by the frame time the host passes to BeginFrame rather than by the wall clock,
        /// unlike Unity, where it is real time since the player started; a host that runs frames
        /// faster than real time makes it run ahead.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        internal static void BeginFrame(float frameTime)
        {
            udt = frameTime;
            dt = frameTime * timeScale;
            time += dt;
            unscaledTime += frameTime;
            realtimeSinceStartup += frameTime;
            frameCount++;
        }
        internal static void Reset()
        {
            dt = udt = 0; time = unscaledTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1f; inFixed = false;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = 60;
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// A fixed relative folder in this stub, where Unity gives a folder chosen per platform and
        /// per application.
        /// </summary>
        public static string persistentDataPath = "save";
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLevelAsync(name); }
        /// <summary>
        /// The URL is only printed in this stub; Unity hands it to the system to open in a browser
        /// or other handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        /// <summary>
        /// Unlike Unity, which closes the player, this stub sends OnApplicationQuit to live
        /// behaviours at once and sets QuitRequested, which ends Engine.Run's loop; the process
        /// itself keeps running.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            Engine.Broadcast("OnApplicationQuit", null);
            Engine.QuitRequested = true;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            // Only TextAsset loads are served, read from NAME.txt files on disk under
            // Engine.ResourcesFolder; any other type gives null in this stub, unlike Unity, which
            // loads every asset type from the built Resources folders.
            if (type != typeof(TextAsset)) return null;
            string file = Path.Combine(Engine.ResourcesFolder, path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = path };
        }
        /// <summary>
        /// Nothing is unloaded in this stub, and the operation comes back already done, whereas
        /// Unity's unload runs over the following frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
    }

    /// <summary>
    /// This stub's KeyCode has only two members, unlike Unity's enum of every key, so their numeric
    /// values also differ from Unity's.
    /// </summary>
    public enum KeyCode { A, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Holds a key down for the next frame (the host's key command).</summary>
        public static void Press(KeyCode k) { down.Add(k); }
        internal static void Clear() { down.Clear(); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        /// <summary>
        /// Any mouse button reads as not pressed, and the pointer stays at the origin, in this
        /// stub, unlike Unity, which reports the real mouse state and position.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1280 by 720 here, unlike Unity, which gives the size of the
        /// actual window or display.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        /// <summary>A fixed id of this machine, as the device id is.</summary>
        public static string deviceUniqueIdentifier = MachineId();
        static string MachineId()
        {
            try
            {
                if (File.Exists("/etc/machine-id")) return File.ReadAllText("/etc/machine-id").Trim();
            }
            catch (IOException) { }
            return Environment.MachineName;
        }
    }
}
