// Stand-in for the Unity engine (Unity is not rebuilt): Object, GameObject, Component, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal Object Copy() => (Object)MemberwiseClone();
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// A destroyed object still prints its name, and the type appears without its namespace, so
        /// a GameObject named Cube gives "Cube (GameObject)", where Unity prints "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t) { if (o) Engine.destroyQueue.Add((o, Time.time + t)); }
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keep = true;
        }
        public static Object Instantiate(Object o) => Engine.Clone(o, null);
        public static T Instantiate<T>(T o) where T : Object => (T)Engine.Clone(o, null);
        public static Object Instantiate(Object o, Vector3 pos, Quaternion rot) => Engine.Clone(o, (pos, rot));
        public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
        internal static Object[] FindObjectsOfType(Type t) => Engine.Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => t == typeof(GameObject) ? new Object[] { g } : g.comps.Where(c => t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).Cast<Object>())
            .ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, keep, asset, placeholder;
        public Transform transform { get; }
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            asset = Engine.assetDepth > 0;
            transform = new Transform();
            transform.go = this;
            comps.Add(transform);
            if (!asset) Engine.roots.Add(this);
        }

        /// <summary>True for a stand-in prefab object (or one under it): missing children and components are made on demand.</summary>
        public bool IsPlaceholder { get => placeholder || (transform.parent != null && transform.parent.gameObject.IsPlaceholder); set => placeholder = value; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = Engine.NewComponent(this, t);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t)
        {
            var c = comps.FirstOrDefault(x => t.IsInstanceOfType(x));
            // On a placeholder, a missing concrete component type is added and returned, whereas
            // Unity's GetComponent gives null when the component is absent.
            if (c == null && IsPlaceholder && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) c = AddComponent(t);
            return c;
        }
        // A placeholder that has no such component below it grows one on itself, as GetComponent does.
        public T GetComponentInChildren<T>() { var c = GetComponentsInChildren<T>(false).FirstOrDefault(); return c == null && IsPlaceholder ? GetComponent<T>() : c; }
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) { var c = t.gameObject.comps.OfType<T>().FirstOrDefault(); if (c != null) return c; }
            return default;
        }

        public void SendMessage(string m, object arg = null) => Engine.Send(new[] { this }, m, arg, true);
        public void SendMessage(string m, object arg, SendMessageOptions o) => Engine.Send(new[] { this }, m, arg, o == SendMessageOptions.RequireReceiver);

        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            bool rooted = path.StartsWith("/");
            var want = parts.Where(p => p != "").ToArray();
            if (want.Length == 0) return null;
            foreach (var g in Engine.Live())
            {
                if (!g.activeInHierarchy) continue;
                var t = g.transform; int i = want.Length - 1;
                while (i >= 0 && t != null && t.name == want[i]) { t = t.parent; i--; }
                if (i < 0 && (!rooted || t == null)) return g;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go != null) go.name = value; } }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool inactive) => go.GetComponentsInChildren<T>(inactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string m, object arg = null) => go.SendMessage(m, arg);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            bool was = go.activeInHierarchy;
            if (_parent != null) _parent.kids.Remove(this); else Engine.roots.Remove(go);
            _parent = p;
            if (p != null) p.kids.Add(this); else if (!go.asset) Engine.roots.Add(go);
            if (was != go.activeInHierarchy) Engine.ActiveChanged(go, !was);
        }
        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
        public int childCount => kids.Count;
        public Transform GetChild(int i) => kids[i];
        public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part == "") continue;
                var next = part == ".." ? t._parent : t.kids.FirstOrDefault(k => k.name == part);
                // Under a placeholder, each missing name on the path is created as a new child, so
                // the search never fails there, whereas Unity's Transform.Find returns null for a
                // missing child.
                if (next == null && go.IsPlaceholder && part != "..")
                {
                    var g = new GameObject(part) { asset = t.go.asset };
                    if (g.asset) Engine.roots.Remove(g);
                    next = g.transform; next.SetParent(t, false);
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string path) => Find(path);

        // Positions are plain values: the world values compose the parents' stored values.
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition) + _parent.position;
            set => localPosition = _parent == null ? value : Vector3.Scale(Inv(_parent.lossyScale), Quaternion.Inverse(_parent.rotation) * (value - _parent.position));
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        static Vector3 Inv(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);
    }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
