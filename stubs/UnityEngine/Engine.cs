// Stand-in for the Unity engine's player loop: messages, coroutines, delayed destroys, cloning,
// 2D trigger physics, pointer input and scene loading, plus the few calls a host makes to drive it
// (step frames, run seconds, click, drag, load a scene, print the screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        public static readonly List<string> Errors = new List<string>();
        public static string currentScene;
        internal static int frameCount;
        internal static double time;
        internal static int nextId;

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<Func<float, bool>> tickers = new List<Func<float, bool>>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int prefabMode;
        static bool loading;
        static string pendingScene;

        // ---- objects -------------------------------------------------------------------------

        internal static void Register(GameObject g)
        {
            if (prefabMode > 0) return;
            g.live = true;
            live.Add(g);
        }

        internal static List<GameObject> Live() { return live.Where(g => !g.destroyed).ToList(); }

        /// <summary>Builds an object that is not live (a prefab): no messages, not found by Find.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            prefabMode++;
            try { return build(); }
            finally { prefabMode--; }
        }

        static void MakeLive(GameObject g)
        {
            g.live = true;
            live.Add(g);
            foreach (var child in g.transform.children) MakeLive(child.gameObject);
        }

        internal static bool PathEndsWith(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != path[i]) return false;
            return true;
        }

        internal static void Awake(Component c)
        {
            if (loading || !(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static void AwakeTree(GameObject g)
        {
            if (loading || !g.activeSelf) return;
            foreach (var c in g.components.ToList()) Awake(c);
            foreach (var child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static Object Clone(Object original)
        {
            if (original is Component c)
                return ((GameObject)Clone(c.gameObject)).components[c.gameObject.components.IndexOf(c)];
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            prefabMode++;
            GameObject root;
            try { root = CopyTree(source, null, map); }
            finally { prefabMode--; }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            foreach (var copy in map.Values.OfType<Component>()) Remap(copy, map);
            MakeLive(root);
            AwakeTree(root);
            return root;
        }

        static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, activeSelf = s.activeSelf };
            var t = g.transform;
            t.localPosition = s.transform.localPosition;
            t.localScale = s.transform.localScale;
            t.localEulerAngles = s.transform.localEulerAngles;
            map[s] = g;
            map[s.transform] = t;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (var c in s.components.Skip(1))
            {
                var k = (Component)c.CloneShallow();
                k.go = g;
                if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in s.transform.children) CopyTree(child.gameObject, t, map);
            return g;
        }

        // References into the copied tree point at the copies.
        static void Remap(Component k, Dictionary<Object, Object> map)
        {
            for (var type = k.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(k);
                    if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(k, m);
                    else if (v is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out var me)) copy[i] = me;
                        f.SetValue(k, copy);
                    }
                    else if (v is UnityEvent ev) f.SetValue(k, ev.CopyFor(map));
                }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj == null) return;
            destroyQueue.Add((obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying a Transform falls to the last branch and only marks it destroyed, so it
            // compares equal to null while its GameObject stays live; Unity refuses to destroy a
            // Transform at all.
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                g.transform.parentTransform = null;
                MarkDestroyed(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            live.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) MarkDestroyed(child.gameObject);
        }

        // ---- messages and coroutines ---------------------------------------------------------

        static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return messages[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            if (!b.destroyed) Call(b, name, args);
        }

        static void Call(MonoBehaviour b, string name, object[] args)
        {
            var m = Message(b.GetType(), name);
            if (m == null) return;
            try
            {
                var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e) StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { LogException(b.GetType().Name + "." + name, ex.InnerException); }
        }

        static void LogException(string where, Exception ex)
        {
            string line = "Exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message;
            Errors.Add(line);
            Console.WriteLine(line);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex)
                {
                    LogException(co.owner.GetType().Name + " coroutine", ex);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = top.Current;
                co.frame = frameCount;
                if (co.wait is WaitForSeconds w) co.until = time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (frameCount <= co.frame) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return time + 1e-6 >= co.until;
                case WWW www: www.Finish(); return true;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        // ---- the frame -----------------------------------------------------------------------

        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> objects)
        {
            foreach (var g in objects)
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.destroyed && g.activeInHierarchy) yield return mb;
        }

        /// <summary>Runs one frame of FixedStep seconds (times Time.timeScale).</summary>
        public static void Step()
        {
            frameCount++;
            // Every frame lasts exactly FixedStep scaled seconds, so deltaTime is 0.02 at
            // timeScale 1 and 0 when paused, whereas Unity's frame time follows the real frame.
            Time.deltaTime = FixedStep * Time.timeScale;
            time += Time.deltaTime;
            var objects = Live();
            StartPending(objects);
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics pass run exactly once per frame here, while Unity
                // may run them zero or several times in one frame.
                foreach (var mb in Scripts(objects)) if (mb.started && mb.enabled) Send(mb, "FixedUpdate");
                Physics();
            }
            // Update is the last per-frame message: on its own this engine never sends LateUpdate,
            // OnEnable, OnDisable or OnDestroy, all of which Unity sends.
            foreach (var mb in Scripts(objects)) if (mb.started && mb.enabled) Send(mb, "Update");
            foreach (var tick in tickers.ToList())
                if (!tick(Time.deltaTime)) tickers.Remove(tick);
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
            EndFrame();
        }

        // Start runs once, before a script's first Update or the first input it gets.
        static void StartPending(List<GameObject> objects)
        {
            foreach (var mb in Scripts(objects).ToList())
                if (!mb.started && mb.enabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
        }

        /// <summary>Carries out the destroys that are due and a requested scene load.</summary>
        public static void EndFrame()
        {
            var due = destroyQueue.Where(d => d.at <= time + 1e-6).ToList();
            destroyQueue.RemoveAll(d => d.at <= time + 1e-6);
            foreach (var d in due) DestroyNow(d.obj);
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                DoLoad(name);
            }
        }

        /// <summary>Runs frames for the given game seconds (unscaled frame count).</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FixedStep);
            for (int i = 0; i < frames; i++) Step();
        }

        // ---- physics -------------------------------------------------------------------------

        static void Physics()
        {
            var colliders = Live().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled)
                .OrderBy(c => c.id).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var p in now.ToList())
                Trigger(p, contacts.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            // An overlap also ends when a side is destroyed, disabled or deactivated; both sides hear it.
            foreach (var p in contacts.Where(p => !now.Contains(p)).ToList()) Trigger(p, "OnTriggerExit2D");
            contacts = now;
        }

        static void Trigger((Collider2D a, Collider2D b) p, string message)
        {
            foreach (var mb in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, new object[] { p.b });
            foreach (var mb in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, new object[] { p.a });
        }

        // ---- input ---------------------------------------------------------------------------

        /// <summary>Clicks an object: its enabled Button's onClick, or a MadSprite's onMouseDown.</summary>
        public static bool Click(GameObject g)
        {
            bool done = false;
            StartPending(Live());
            var button = g.GetComponent<UI.Button>();
            var sprite = g.GetComponent<MadLevelManager.MadSprite>();
            try
            {
                if (button != null && button.enabled && g.activeInHierarchy) { done = true; button.onClick.Invoke(); }
                else if (sprite != null && sprite.onMouseDown != null && g.activeInHierarchy) { done = true; sprite.onMouseDown(sprite); }
            }
            catch (Exception ex) { LogException(g.name + " click", ex); }
            EndFrame();
            return done;
        }

        /// <summary>Drags an object to a point: pointer down, moves with a frame between each, up.</summary>
        public static void Drag(GameObject g, Vector3 target, int steps = 10)
        {
            var start = g.transform.position;
            var data = new PointerEventData { position = start };
            StartPending(Live());
            Pointer<IPointerDownHandler>(g, h => h.OnPointerDown(data));
            Step();
            // No IBeginDragHandler is called and no drag threshold applies, so OnDrag follows
            // right after the pointer-down frame; Unity sends OnBeginDrag before the first OnDrag.
            for (int i = 1; i <= steps; i++)
            {
                data.position = Vector3.Lerp(start, target, i / (float)steps);
                Pointer<IDragHandler>(g, h => h.OnDrag(data));
                Step();
            }
            Pointer<IPointerUpHandler>(g, h => h.OnPointerUp(data));
            Pointer<IEndDragHandler>(g, h => h.OnEndDrag(data));
            // The release ends its frame, as shown; what it sets off moves from the next frame.
            EndFrame();
        }

        static void Pointer<T>(GameObject g, Action<T> call)
        {
            for (var t = g.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<Behaviour>().Where(b => b is T && b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers)
                    try { call((T)(object)h); }
                    catch (Exception ex) { LogException(h.GetType().Name + "." + typeof(T).Name, ex); }
                return;
            }
        }

        // ---- scenes --------------------------------------------------------------------------

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Requests a scene; it loads at the end of the frame.</summary>
        public static void LoadScene(string name) { pendingScene = name; }

        static void DoLoad(string name)
        {
            foreach (var g in live.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                DestroyNow(g);
            contacts.Clear();
            currentScene = name;
            loading = true;
            // A scene name that was never registered throws KeyNotFoundException here, and nothing
            // on this path catches it; Unity instead logs that the scene cannot be loaded.
            try { scenes[name](); }
            finally { loading = false; }
            foreach (var g in Live().Where(g => g.transform.parent == null)) AwakeTree(g);
        }

        /// <summary>Clears every object, coroutine and tween (for tests).</summary>
        public static void Reset()
        {
            foreach (var g in live.ToList()) MarkDestroyed(g);
            coroutines.Clear();
            destroyQueue.Clear();
            tickers.Clear();
            contacts.Clear();
            Errors.Clear();
            pendingScene = null;
            Time.timeScale = 1;
        }

        // ---- looking -------------------------------------------------------------------------

        /// <summary>Finds a live object by name or path ending, active ones first.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            var found = Live().Where(g => PathEndsWith(g.transform, parts)).ToList();
            return found.FirstOrDefault(g => g.activeInHierarchy) ?? found.FirstOrDefault();
        }

        /// <summary>The active objects with their texts, sprite names and fill amounts.</summary>
        public static string Show(GameObject from = null)
        {
            var sb = new StringBuilder();
            var roots = from != null ? new List<GameObject> { from } : Live().Where(g => g.transform.parent == null).ToList();
            foreach (var g in roots) Show(g.transform, 0, sb);
            return sb.ToString();
        }

        static void Show(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf) return;
            sb.Append(new string(' ', depth * 2)).Append(t.name);
            if (t.localScale.x != 1) sb.Append(" scale=").Append(t.localScale.x.ToString("0.##"));
            if (t.localEulerAngles.z != 0) sb.Append(" rotation=").Append(t.localEulerAngles.z.ToString("0.#"));
            foreach (var c in t.gameObject.components)
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is UI.Text text) sb.Append(" \"").Append(text.text).Append('"');
                if (c is UI.Image image)
                {
                    if (image.sprite != null) sb.Append(" [").Append(image.sprite.name).Append(']');
                    if (image.fillAmount < 1) sb.Append(" fill=").Append(image.fillAmount.ToString("0.##"));
                }
            }
            sb.AppendLine();
            foreach (var child in t.children) Show(child, depth + 1, sb);
        }
    }
}
