// Stand-in for the Unity engine (Unity is not rebuilt): the host hooks, frame loop, life cycle, scenes and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> SceneBuilder;
        public static Func<string, GameObject> PrefabBuilder;
        public static string ResourcesRoot = "Resources", StreamingAssetsRoot = "StreamingAssets", PersistentRoot = "Persistent";
        public static float FrameStep = 1f / 30;
        public static Action<LogType, string> Log;
        public static List<string> OpenedUrls = new List<string>();
        public static bool QuitCalled;
        public static List<string> PhoneCalls = new List<string>();
        public static string PhoneLanguage = "zh#CN";
        public static Func<string, string, object[], object> PhoneAnswer;
        // Keys pressed for the next frame only.
        public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<(Object o, float at)> destroyQueue = new List<(Object, float)>();
        internal static int assetDepth;
        internal static string pendingLevel;

        public static List<GameObject> Roots() => roots.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.kids.ToList().SelectMany(k => Tree(k.go)));
        internal static List<GameObject> Live() => Roots().SelectMany(Tree).Where(g => !g.destroyed).ToList();
        static IEnumerable<MonoBehaviour> Scripts() => Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

        public static void LoadScene(string name)
        {
            pendingLevel = null;
            foreach (var g in Roots().Where(g => !g.keep)) DestroyNow(g);
            Application.loadedLevelName = name;
            SceneBuilder?.Invoke(name);
        }

        public static void Run(float seconds)
        {
            // Time moves only in whole frames of FrameStep, never by real time as in Unity; Run(1)
            // at 1/30 gives Ceiling(30 - 1e-4) = 30 frames, the small subtraction keeping float
            // error from adding a 31st.
            for (int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4); n > 0; n--) Frame();
        }

        // Rigid bodies move by their velocity and gravity; a body that enters a box collider stops
        // falling there (an inelastic landing) and both objects get OnCollisionEnter.
        static void Physics()
        {
            var live = Live().Where(g => g.activeInHierarchy).ToList();
            var boxes = live.SelectMany(g => g.comps.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            foreach (var b in live.SelectMany(g => g.comps.OfType<Rigidbody>()).ToList())
            {
                if (b.destroyed || !b.go.activeInHierarchy) continue;
                // Gravity is a fixed -9.81 on y, and each body moves once per Frame by the frame's
                // deltaTime, not on Unity's separate fixed physics step.
                if (b.useGravity) b.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                b.transform.position += b.velocity * Time.deltaTime;
                foreach (var box in boxes)
                {
                    if (box.go == b.go || box.destroyed || b.destroyed) continue;
                    Vector3 d = b.transform.position - box.transform.position, h = Vector3.Scale(box.size, box.transform.lossyScale) / 2;
                    // Only the body's position is tested, against an axis-aligned box; the box's
                    // rotation and the body's own collider shape play no part, unlike Unity's
                    // physics.
                    if (Math.Abs(d.x) > Math.Abs(h.x) || Math.Abs(d.y) > Math.Abs(h.y) || Math.Abs(d.z) > Math.Abs(h.z)) { b.touching.Remove(box); continue; }
                    if (!b.touching.Add(box)) continue;
                    if (b.velocity.y < 0) b.velocity = new Vector3(b.velocity.x, 0, b.velocity.z);
                    Send(new[] { b.go }, "OnCollisionEnter", new Collision { gameObject = box.go, collider = box }, false);
                    Send(new[] { box.go }, "OnCollisionEnter", new Collision { gameObject = b.go, collider = b.go.comps.OfType<Collider>().FirstOrDefault() }, false);
                }
            }
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameStep;
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameStep;
            var list = Scripts();
            foreach (var s in list.Where(s => !s.started).ToList())
                if (s.isActiveAndEnabled && !s.destroyed) { s.started = true; Call(s, "Start"); }
            // Frame calls no FixedUpdate; this physics step runs in its place, after Start and
            // before Update.
            Physics();
            foreach (var s in list) if (s.started && s.isActiveAndEnabled && !s.destroyed) Call(s, "Update");
            foreach (var s in Live().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList())
                foreach (var i in s.invokes.ToList())
                {
                    if (i.at > Time.time + 1e-4f || s.destroyed || !s.invokes.Remove(i)) continue;
                    if (i.rep >= 0) s.invokes.Add((i.m, i.at + Math.Max(i.rep, FrameStep / 2), i.rep));
                    Call(s, i.m);
                }
            foreach (var a in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Animation>()).ToList())
                foreach (var d in a.due.Where(d => d.at <= Time.time + 1e-4f).ToList())
                    if (a.due.Remove(d)) Send(new[] { a.go }, d.e.functionName, null, true);
            Resume(false);
            foreach (var s in Scripts()) if (s.started && s.isActiveAndEnabled && !s.destroyed) Call(s, "LateUpdate");
            Resume(true);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time + 1e-4f).ToList()) { destroyQueue.Remove(d); DestroyNow(d.o); }
            if (pendingLevel != null) LoadScene(pendingLevel);
            KeysDown.Clear();
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in Scripts().SelectMany(s => s.routines).ToList())
            {
                if (c.done || (c.wait is WaitForEndOfFrame) != endOfFrame) continue;
                bool ready = c.wait switch
                {
                    WaitForSeconds _ => Time.time + 1e-4f >= c.until,
                    Coroutine w => w.done,
                    WWW w => w.isDone,
                    WaitForEndOfFrame _ => true,
                    _ => Time.frameCount > c.frame,
                };
                if (ready) Step(c);
            }
        }

        internal static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); c.done = true; c.owner.routines.Remove(c); return; }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; c.owner.routines.Remove(c); }
                    continue;
                }
                c.wait = e.Current;
                if (c.wait is IEnumerator sub) { c.stack.Push(sub); continue; }
                if (c.wait is WaitForSeconds w) c.until = Time.time + w.t;
                return;
            }
        }

        public static void SendMessage(string objectName, string method, string arg)
        {
            var g = GameObject.Find(objectName);
            if (g == null) Debug.LogError("SendMessage: object " + objectName + " not found");
            else g.SendMessage(method, arg);
        }

        public static void Reset()
        {
            // What a script's OnDestroy makes while everything goes (a singleton it reaches for) goes too.
            for (var live = Roots(); live.Count > 0; live = Roots()) foreach (var g in live) DestroyNow(g);
            roots.Clear(); destroyQueue.Clear(); Resources.cache.Clear(); PlayerPrefs.prefs = null;
            pendingLevel = null; assetDepth = 0;
            OpenedUrls.Clear(); PhoneCalls.Clear(); KeysDown.Clear(); QuitCalled = false;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1;
            Application.loadedLevelName = "";
        }

        // ---- messages by reflection ----
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static MethodInfo Method(Type t, string name, bool arg = false)
        {
            if (methods.TryGetValue((t, name, arg), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (arg ? 1 : 0) ? 0 : 1).FirstOrDefault();
            return methods[(t, name, arg)] = m;
        }

        internal static bool Call(Component c, string name, object arg = null)
        {
            var m = Method(c.GetType(), name, arg != null);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e && c is MonoBehaviour mb && mb.go.activeInHierarchy) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException x) { Debug.LogException(x.InnerException); }
            catch (ArgumentException x) { Debug.LogException(x); }
            return true;
        }

        internal static void Send(IEnumerable<GameObject> gos, string m, object arg, bool require)
        {
            bool got = false;
            foreach (var g in gos.ToList())
                if (g.activeInHierarchy)
                    foreach (var c in g.comps.ToList()) if (!c.destroyed && c is MonoBehaviour) got |= Call(c, m, arg);
            if (!got && require) Debug.LogError("SendMessage " + m + " has no receiver!");
        }

        // ---- life cycle ----
        internal static Component NewComponent(GameObject g, Type t)
        {
            if (t == typeof(Transform)) return g.transform;
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = g;
            g.comps.Add(c);
            return c;
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || c.destroyed) return;
            if (!b.awoken) { b.awoken = true; if (c is MonoBehaviour) Call(c, "Awake"); }
            if (b._enabled && !b.onEnabled && !c.destroyed && c.go.activeInHierarchy) SetEnabled(b, true);
        }

        internal static void SetEnabled(Behaviour b, bool on)
        {
            if (b.onEnabled == on) return;
            b.onEnabled = on;
            if (b is MonoBehaviour) Call(b, on ? "OnEnable" : "OnDisable");
            if (b is Animation a) { a.due.Clear(); if (on && a.playAutomatically && a.clip != null) a.Play(a.clip.name); }
        }

        // Called when g's activeInHierarchy flipped; walks the part of its tree that flipped with it.
        internal static void ActiveChanged(GameObject g, bool on)
        {
            foreach (var c in g.comps.ToList())
            {
                if (on) Wake(c);
                else if (c is Behaviour b)
                {
                    SetEnabled(b, false);
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
            }
            foreach (var k in g.transform.kids.ToList()) if (k.go.active && !k.go.destroyed) ActiveChanged(k.go, on);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is Component c && !(o is Transform)) { Kill(c); c.go.comps.Remove(c); return; }
            if (!(o is GameObject g)) { if (o is Transform t) g = t.go; else { o.destroyed = true; return; } }
            if (g.activeInHierarchy) ActiveChanged(g, false);
            var all = Tree(g).ToList();
            foreach (var x in all) foreach (var k in x.comps.ToList()) Kill(k);
            foreach (var x in all) x.destroyed = true;
            if (g.transform._parent != null) g.transform._parent.kids.Remove(g.transform); else roots.Remove(g);
        }

        static void Kill(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                if (c.go.activeInHierarchy) SetEnabled(b, false);
                if (b is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.invokes.Clear(); if (b.awoken) Call(b, "OnDestroy"); }
            }
            c.destroyed = true;
        }

        // ---- Instantiate: deep copy of the hierarchy, references inside it remapped to the copies ----
        internal static Object Clone(Object o, (Vector3 pos, Quaternion rot)? at)
        {
            var src = o as GameObject ?? (o as Component)?.go;
            if (src == null) { var copy = o.Copy(); copy.destroyed = false; return copy; }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            root.placeholder = src.IsPlaceholder;
            bool act = root.active;
            root.active = false;
            if (at != null) { root.transform.position = at.Value.pos; root.transform.rotation = at.Value.rot; }
            foreach (var p in map) if (p.Key is Component sc && !(sc is Transform)) CopyFields(sc, p.Value, sc.GetType(), map, 0);
            root.SetActive(act);
            return map[o];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name) { active = s.active, placeholder = s.placeholder, layer = s.layer };
            map[s] = g; map[s.transform] = g.transform;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            foreach (var c in s.comps) if (!(c is Transform))
                {
                    var n = NewComponent(g, c.GetType());
                    if (c is Behaviour b) ((Behaviour)n)._enabled = b._enabled;
                    map[c] = n;
                }
            foreach (var k in s.transform.kids) CloneTree(k.go, map).transform.SetParent(g.transform, false);
            return g;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object) };
        static void CopyFields(object from, object to, Type t, Dictionary<Object, Object> map, int depth)
        {
            for (; t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Engine).Assembly;
                    if (f.IsNotSerialized || (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))))) continue;
                    var v = f.GetValue(from);
                    if (engine || Copyable(v)) f.SetValue(to, CopyValue(v, map, depth));
                }
        }

        static bool Copyable(object v) => v == null || v is string || v.GetType().IsValueType || v is Object || v is Array
            || v is IList && v.GetType().IsGenericType || v.GetType().IsSerializable && !(v is Delegate) && !(v.GetType().Namespace ?? "").StartsWith("System");

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object u: return map.TryGetValue(u, out var r) ? r : u;
                case string _: return v;
                case Array a:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    return na;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopyValue(x, map, depth));
                    return nl;
            }
            var t = v.GetType();
            // Past nesting depth 8, and for any value Copyable rejects, the copy shares the
            // source's object instead of getting its own, unlike Unity's Instantiate, which copies
            // serialized nested objects.
            if (t.IsValueType || depth > 8 || !Copyable(v)) return v;
            var n = RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, t, map, depth + 1);
            return n;
        }

        // Resources.Load of a prefab: objects made by the builder are assets (no life cycle, not in the scene).
        internal static GameObject BuildPrefab(string path)
        {
            assetDepth++;
            try { return PrefabBuilder?.Invoke(path); }
            finally { assetDepth--; }
        }
    }
}
