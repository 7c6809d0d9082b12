// The host: plays Unity's part. It registers the scene builders, starts the first scene, runs frames
// and carries out typed commands (see README.md). Tests drive the same class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public class GameHost
    {
        /// <summary>
        /// One frame at 60 frames a second. Tap, press, type and key each run exactly one frame of
        /// this length, after acting when they act.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>The game server stand-in that every NetIO is pointed at; a new one each Start.</summary>
        public static GameServer.Server Server { get; private set; }

        /// <summary>Resets the engine, registers every scene and loads the first one.</summary>
        public void Start(string dataDir)
        {
            // Parsing "wait 0.5" and formatting values in Show then follow the invariant culture,
            // whatever the machine's locale. The default covers threads made later; CurrentCulture
            // covers the running one.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The engine is reset before the server and scenes are set up, so a second Start
            // begins from an empty engine.
            Engine.Reset();
            Directory.CreateDirectory(dataDir);
            Application.persistentDataPath = Path.GetFullPath(dataDir);
            // Any server from an earlier Start is stopped before being replaced.
            if (Server != null) Server.Stop();
            Server = new GameServer.Server(Application.persistentDataPath);
            Scenes.RegisterAll();
            // This runs after RegisterAll because the first scene is loaded through its registered
            // builder.
            Engine.LoadFirstScene(Scenes.First);
        }

        /// <summary>
        /// Program's read loop checks this after each command, so a "quit" command ends the input.
        /// </summary>
        public bool Quit { get { return Engine.QuitRequested; } }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public void Wait(float seconds) { Engine.Run(seconds); }

        /// <summary>Carries out one typed command; what it shows is printed to standard output.</summary>
        public void Execute(string line)
        {
            line = line.Trim();
            // Trimming first means an indented "# note" is skipped too. Skipped lines are not
            // echoed.
            if (line.Length == 0 || line.StartsWith("#")) return;
            Console.WriteLine("> " + line);
            // Only the first space splits the line, e.g. "press UI Root/Btn on" gives "press" and
            // "UI Root/Btn on".
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (parts[0])
                {
                    case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                    case "tap": Tap(arg); break;
                    case "press": Press(arg); break;
                    case "type": Type(arg); break;
                    case "key": Key(arg); break;
                    case "get": Console.WriteLine(Show(GetMember(arg))); break;
                    case "labels": Labels(arg); break;
                    case "scene": Console.WriteLine(Application.loadedLevelName); break;
                    case "quit": Application.Quit(); break;
                    default: Console.WriteLine("unknown command: " + parts[0]); break;
                }
            }
            catch (HostError e)
            {
                Console.WriteLine("refused: " + e.Message);
            }
        }

        /// <summary>
        /// Marks the host's own refusals (bad arguments, unreachable objects), apart from
        /// exceptions thrown by game code.
        /// </summary>
        class HostError : Exception { public HostError(string m) : base(m) { } }

        static Type GameType(string name)
        {
            // The name must be the full type name as Assembly.GetType expects, looked up in the
            // assembly that defines Player.
            Type t = typeof(Player).Assembly.GetType(name);
            if (t == null) throw new HostError("no type " + name);
            return t;
        }

        /// <summary>The first component of that type in a live object, active ones first.</summary>
        public static Component Find(Type t, bool activeOnly)
        {
            // A match on an active object returns at once. The first inactive match is kept and
            // returned only when activeOnly is false and no active match exists, e.g. inactive A
            // then active B gives B.
            Component fallback = null;
            foreach (GameObject go in Engine.LiveObjects())
                foreach (Component c in go.GetComponents<Component>())
                    if (t.IsInstanceOfType(c))
                    {
                        if (go.activeInHierarchy) return c;
                        if (fallback == null) fallback = c;
                    }
            return activeOnly ? null : fallback;
        }

        static void Invoke(Action a)
        {
            // Handlers called through reflection wrap their exception, so the inner one is
            // reported. HostError passes through to Execute's catch.
            try { a(); }
            catch (TargetInvocationException e) { Engine.ReportException(e.InnerException ?? e); }
            catch (Exception e) when (!(e is HostError)) { Engine.ReportException(e); }
        }

        /// <summary>The object at a path such as "UI Root/Panel/Button", inactive ones too.</summary>
        public static GameObject AtPath(string path)
        {
            // The first segment is matched against root names only. For "UI Root/Panel/Button" it
            // matches root "UI Root", then Transform.Find resolves "Panel/Button", inactive
            // children included.
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.LiveObjects())
                if (go.transform.parent == null && go.name == parts[0])
                {
                    if (parts.Length == 1) return go;
                    Transform t = go.transform.Find(parts[1]);
                    // When several roots share the name, each is tried until one has the child.
                    if (t != null) return t.gameObject;
                }
            return null;
        }

        /// <summary>
        /// The object at path, when a tap reaches it: active, its collider and button (if any) enabled, and no active
        /// child with an enabled collider over it (NGUI hands a tap to the topmost collider).
        /// </summary>
        static GameObject Reachable(string path)
        {
            GameObject go = AtPath(path);
            if (go == null || !go.activeInHierarchy) throw new HostError("no active object " + path);
            string blocked = Blocked(go);
            if (blocked != null) throw new HostError(path + blocked);
            return go;
        }

        /// <summary>Why a tap does not reach the active object go (" is disabled", " is covered by …"), or null.</summary>
        static string Blocked(GameObject go)
        {
            Collider own = go.GetComponent<Collider>();
            UIButton button = go.GetComponent<UIButton>();
            // A collider or UIButton that is missing does not block; only one present and disabled
            // does.
            if ((own != null && !own.enabled) || (button != null && !button.enabled)) return " is disabled";
            // Without the includeInactive flag this yields only colliders on active objects, and
            // it includes go itself, hence the skip. Any enabled descendant collider counts as
            // covering, wherever it stands.
            foreach (Collider c in go.GetComponentsInChildren<Collider>())
                if (c.gameObject != go && c.enabled) return " is covered by " + c.name;
            return null;
        }

        static bool Tappable(GameObject go)
        {
            UIButton b = go.GetComponent<UIButton>();
            UIEventListener l = go.GetComponent<UIEventListener>();
            // Labels uses this to mark buttons: a UIButton with at least one onClick delegate, or
            // a listener with a click or press handler.
            return (b != null && b.onClick.Count > 0) || (l != null && (l.onClick != null || l.onPress != null));
        }

        void Tap(string path)
        {
            GameObject go = Reachable(path);
            UIButton b = go.GetComponent<UIButton>();
            UIEventListener l = go.GetComponent<UIEventListener>();
            // Both flags are worked out before any frame runs, so a refused tap runs no frame.
            // With both present, the button's list runs first.
            bool button = b != null && b.onClick.Count > 0, listener = l != null && l.onClick != null;
            if (!button && !listener) throw new HostError(path + " has no onClick");
            Engine.Frame(FrameTime, () =>
            {
                if (button) Invoke(() => EventDelegate.Execute(b.onClick));
                if (listener) Invoke(() => l.onClick(go));
            });
        }

        void Press(string arg)
        {
            // The path may hold spaces, so the state is the last word. "UI Root/Fire Btn on" gives
            // path "UI Root/Fire Btn". Any state but "on" releases.
            int sp = arg.LastIndexOf(' ');
            if (sp < 0) throw new HostError("press PATH on|off");
            string path = arg.Substring(0, sp), state = arg.Substring(sp + 1);
            GameObject go = Reachable(path);
            UIEventListener l = go.GetComponent<UIEventListener>();
            if (l == null || l.onPress == null) throw new HostError(path + " has no onPress");
            Engine.Frame(FrameTime, () => Invoke(() => l.onPress(go, state == "on")));
        }

        /// <summary>Types TEXT into the active UIInput at PATH ("type PATH TEXT"; both may hold spaces).</summary>
        void Type(string arg)
        {
            // Each space in turn is tried as the split, shortest path first, and the first path
            // naming an active UIInput wins. "Panel/Name Input Bob Smith" fails at "Panel/Name",
            // then matches "Panel/Name Input" with text "Bob Smith".
            for (int sp = arg.IndexOf(' '); sp > 0; sp = arg.IndexOf(' ', sp + 1))
            {
                GameObject go = AtPath(arg.Substring(0, sp));
                UIInput input = go != null && go.activeInHierarchy ? go.GetComponent<UIInput>() : null;
                if (input == null) continue;
                // The value is set directly, with no key events, then one frame runs.
                input.value = arg.Substring(sp + 1);
                Engine.Frame(FrameTime);
                return;
            }
            throw new HostError("no active input in " + arg);
        }

        /// <summary>Holds the phone's back key (Escape, the only key a phone has) down for one frame.</summary>
        void Key(string arg)
        {
            // The key name is matched ignoring case.
            if (!string.Equals(arg, "Escape", StringComparison.OrdinalIgnoreCase)) throw new HostError("the phone has only the back key: key Escape");
            Input.Press(KeyCode.Escape);
            Engine.Frame(FrameTime);
        }

        /// <summary>A field or property of the first component of that type ("Player.gold").</summary>
        public static object GetMember(string arg)
        {
            // Only the first dot ends the type name, so a type name with dots cannot be named
            // here.
            int dot = arg.IndexOf('.');
            if (dot < 0) throw new HostError("get Type.member");
            string typeName = arg.Substring(0, dot);
            Type t = GameType(typeName);
            // Inactive components are accepted when no active one exists.
            Component c = Find(t, false);
            if (c == null) throw new HostError("no " + typeName);
            object v = c;
            // The rest is a chain such as "Player.stats.gold". At each step a field (searched
            // through base types) is taken before a property of that name.
            foreach (string name in arg.Substring(dot + 1).Split('.'))
            {
                Type vt = v.GetType();
                FieldInfo f = SceneKit.FindField(vt, name);
                PropertyInfo p = f == null ? vt.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (f == null && p == null) throw new HostError("no member " + name + " on " + vt.Name);
                v = f != null ? f.GetValue(v) : p.GetValue(v);
                // A null ends the chain early and is returned even if names remain.
                if (v == null) break;
            }
            return v;
        }

        public static string Show(object v)
        {
            if (v == null) return "null";
            // Strings are checked before IEnumerable, since a string is enumerable too.
            if (v is string) return (string)v;
            if (v is System.Collections.IEnumerable)
            {
                List<string> items = new List<string>();
                // Collections print recursively, e.g. a list of 1 and 2 as "[1, 2]".
                foreach (object o in (System.Collections.IEnumerable)v) items.Add(Show(o));
                return "[" + string.Join(", ", items) + "]";
            }
            Type t = v.GetType();
            // Only structs without a namespace print as {field=value}. Vector3 and other
            // UnityEngine structs fall through to Convert.ToString.
            if (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.Namespace == null)
                return "{" + string.Join(", ", t.GetFields().Select(f => f.Name + "=" + Show(f.GetValue(v)))) + "}";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        void Labels(string path)
        {
            // An empty path lists under every root.
            GameObject root = path.Length == 0 ? null : AtPath(path);
            if (path.Length > 0 && root == null) throw new HostError("no object " + path);
            IEnumerable<GameObject> roots = root != null ? new[] { root } : Engine.LiveObjects().Where(g => g.transform.parent == null);
            foreach (GameObject r in roots)
            {
                // Without includeInactive, only labels and transforms on active objects are
                // listed.
                foreach (UILabel l in r.GetComponentsInChildren<UILabel>())
                    Console.WriteLine(PathOf(l.transform) + ": " + l.text);
                foreach (Transform t in r.GetComponentsInChildren<Transform>())
                    if (Tappable(t.gameObject) && Blocked(t.gameObject) == null) Console.WriteLine(PathOf(t) + " [button]");
            }
        }

        public static string PathOf(Transform t)
        {
            string p = t.name;
            // Names are joined from the root down, the form AtPath accepts.
            for (Transform x = t.parent; x != null; x = x.parent) p = x.name + "/" + p;
            return p;
        }
    }
}
