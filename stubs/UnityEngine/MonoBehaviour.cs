// Stand-in for the Unity engine (Unity is not rebuilt): Behaviour, MonoBehaviour, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool _enabled = true, awoken, onEnabled;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; if (go != null && go.activeInHierarchy && awoken) Engine.SetEnabled(this, value); }
        }
        public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float t; public WaitForSeconds(float seconds) => t = seconds; }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal string method;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        internal readonly List<(string m, float at, float rep)> invokes = new List<(string, float, float)>();

        public void Invoke(string m, float t) => invokes.Add((m, Time.time + t, -1));
        public void InvokeRepeating(string m, float t, float rep) => invokes.Add((m, Time.time + t, rep));
        public void CancelInvoke() => invokes.Clear();
        public void CancelInvoke(string m) => invokes.RemoveAll(i => i.m == m);
        public bool IsInvoking(string m) => invokes.Any(i => i.m == m);

        public Coroutine StartCoroutine(IEnumerator e) => Start(e, null);
        public Coroutine StartCoroutine(string m) => StartCoroutine(m, null);
        public Coroutine StartCoroutine(string m, object arg)
        {
            var mi = Engine.Method(GetType(), m);
            if (mi == null) { Debug.LogError("Coroutine '" + m + "' couldn't be started!"); return null; }
            var e = mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { arg } : null) as IEnumerator;
            return Start(e, m);
        }
        Coroutine Start(IEnumerator e, string m)
        {
            if (e == null) return null;
            if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
            var c = new Coroutine { owner = this, method = m };
            c.stack.Push(e);
            routines.Add(c);
            Engine.Step(c);
            return c;
        }
        public void StopCoroutine(Coroutine c) { c.done = true; routines.Remove(c); }
        public void StopCoroutine(string m) { foreach (var c in routines.Where(c => c.method == m).ToList()) StopCoroutine(c); }
        public void StopAllCoroutines() { foreach (var c in routines.ToList()) StopCoroutine(c); }

        public static void print(object o) => Debug.Log(o);
    }
}
