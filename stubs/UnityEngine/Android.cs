// Stand-in for the Unity engine (Unity is not rebuilt): the phone's Java bridge; records each call in Engine.PhoneCalls and answers from its own state.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string cls;
        public AndroidJavaObject(string className, params object[] args) { cls = className; }

        /// <summary>
        /// No Java runs, unlike Unity: each call is logged in Engine.PhoneCalls and answered by
        /// Engine.PhoneAnswer, else getLanguageCode gives Engine.PhoneLanguage and all others null.
        /// </summary>
        internal object Run(string method, object[] args)
        {
            Engine.PhoneCalls.Add(cls + "." + method + "(" + string.Join(",", args ?? new object[0]) + ")");
            var a = Engine.PhoneAnswer?.Invoke(cls, method, args);
            if (a != null) return a;
            return method == "getLanguageCode" ? Engine.PhoneLanguage : null;
        }
        static T As<T>(object o) => o is T t ? t : default;
        public void Call(string method, params object[] args) => Run(method, args);
        public void CallStatic(string method, params object[] args) => Run(method, args);
        public T CallStatic<T>(string method, params object[] args) => As<T>(Run(method, args));
        public T GetStatic<T>(string field)
        {
            var a = Engine.PhoneAnswer?.Invoke(cls, field, new object[0]);
            if (a == null && typeof(T) == typeof(AndroidJavaObject)) a = new AndroidJavaObject(field == "currentActivity" ? "currentActivity" : cls + "." + field);
            return As<T>(a);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
