// Stand-in for the Unity engine (Unity is not rebuilt): built-in components and assets that hold state only (nothing is drawn; Engine.Physics moves rigid bodies).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = 2000;
        internal readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void SetColor(string name, Color c) => props[name] = c;
        public void SetFloat(string name, float f) => props[name] = f;
        public void SetTextureOffset(string name, Vector2 v) => props[name + "_ST_offset"] = v;
        public void SetTextureScale(string name, Vector2 v) => props[name + "_ST_scale"] = v;
    }
    public class Font : Object { }

    public class Renderer : Component
    {
        Material shared, own;
        /// <summary>
        /// With none set, a new Material named after the object is made and kept, where Unity's
        /// sharedMaterial gives null.
        /// </summary>
        public Material sharedMaterial { get => shared ??= new Material { name = name }; set => shared = value; }
        public Material material { get => own ??= sharedMaterial.Copy() as Material; set => own = shared = value; }
        public bool enabled { get; set; } = true;
    }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        public bool useGravity { get; set; } = true;
        /// <summary>
        /// Nothing here ever turns this true, while Unity puts resting bodies to sleep.
        /// </summary>
        public bool IsSleeping { get; private set; }
        public void WakeUp() => IsSleeping = false;
        internal readonly HashSet<Collider> touching = new HashSet<Collider>();
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class ParticleEmitter : Component { public bool emit { get; set; } = true; }

    public class AnimationCurve
    {
        internal float t0, v0, t1, v1;
        public static AnimationCurve Linear(float t0, float v0, float t1, float v1) => new AnimationCurve { t0 = t0, v0 = v0, t1 = t1, v1 = v1 };
    }

    public class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public class AnimationClip : Object
    {
        internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void SetCurve(string path, Type type, string property, AnimationCurve c) => curves[path + "|" + property] = c;
        public void AddEvent(AnimationEvent e) => events.Add(e);
    }

    // Playing a clip jumps to its end: the curves' last values are written to the transforms. Its
    // events call their function on the object's scripts at their time (Engine.Frame) unless the
    // Animation is disabled first. On being enabled it plays its default clip (playAutomatically).
    public class Animation : Behaviour
    {
        internal readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        internal readonly List<(AnimationEvent e, float at)> due = new List<(AnimationEvent, float)>();
        public string playing { get; private set; }
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public void AddClip(AnimationClip clip, string name) => clips[name] = clip;
        // The default clip is the first one added.
        public bool Play() => Play(clips.Keys.FirstOrDefault() ?? "");
        public bool Play(string name)
        {
            playing = name;
            if (!clips.TryGetValue(name, out var clip) || clip == null) return false;
            due.Clear();
            due.AddRange(clip.events.Select(e => (e, Time.time + e.time)));
            foreach (var c in clip.curves)
            {
                var k = c.Key.Split('|');
                var t = k[0] == "" ? transform : transform.Find(k[0]);
                // Only localPosition curves are applied; curves on other properties are skipped,
                // while Unity animates any property a curve names.
                if (t == null || !k[1].StartsWith("localPosition.")) continue;
                var p = t.localPosition;
                switch (k[1][^1]) { case 'x': p.x = c.Value.v1; break; case 'y': p.y = c.Value.v1; break; default: p.z = c.Value.v1; break; }
                t.localPosition = p;
            }
            return true;
        }
    }

    // An orthographic view centred on the camera, orthographicSize world units to half the screen height.
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 1;
        public static Camera[] allCameras => FindObjectsOfType(typeof(Camera)).Cast<Camera>().ToArray();
        /// <summary>
        /// The camera's rotation is ignored, unlike Unity, which projects through the camera's full
        /// transform.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float k = Screen.height / 2f / orthographicSize;
            var d = p - transform.position;
            return new Vector3(Screen.width / 2f + d.x * k, Screen.height / 2f + d.y * k, d.z);
        }
    }

    /// <summary>
    /// Draws nothing, unlike Unity's GUI.Label.
    /// </summary>
    public static class GUI { public static void Label(Rect r, string text) { } }
}
