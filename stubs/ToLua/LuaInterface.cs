// Stand-in for tolua's LuaInterface over KeraLua (real Lua 5.4): the LuaState, ToLua and LuaDLL members the *Wrap.cs files call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }

    /// <summary>
    /// Empty here, while tolua's LuaByteBuffer holds a byte array.
    /// </summary>
    public struct LuaByteBuffer { }

    public class LuaException : Exception { public LuaException(string m) : base(m) { } }

    // A registered class is a table at its dotted name; it is also the metatable of its instances
    // (userdata holding an id into ToLua's object store). RegVar getters are called as g(obj),
    // setters as s(obj, value). A C# error comes back as (E, message) and the Lua wrapper raises it,
    // so no Lua error ever unwinds through C# frames.
    public class LuaState : IDisposable
    {
        const string Boot = @"local R, gc = ...
local E, info, N, cur = {}, {}, {}
local function chk(a, ...) if rawequal(a, E) then error((...), 2) end return a, ... end
local function wrap(f) return f and function(...) return chk(f(...)) end end
local function get(c, k, u)
  repeat
    local i = info[c]
    if i.g[k] then return i.g[k](u) end
    local v = rawget(c, k)
    if v ~= nil then return v end
    c = N[i.b]
  until not c
end
local function set(c, k, u, v)
  local t = c
  repeat
    local i = info[c]
    if i.s[k] then return i.s[k](u, v) end
    if i.g[k] then error(k .. ' is read-only', 2) end
    c = N[i.b]
  until not c
  if rawequal(u, t) then rawset(t, k, v) else error('field or property ' .. k .. ' does not exist', 2) end
end
R['tolua.E'], R['tolua.N'], R['tolua.D'] = E, N, {__gc = gc}
R['tolua.C'] = setmetatable({}, {__mode = 'v'})
R['tolua.class'] = function(path, base)
  local t = _G
  for p in path:gmatch('[^.]+') do
    local n = rawget(t, p)
    if type(n) ~= 'table' then n = {} rawset(t, p, n) end
    t = n
  end
  cur, N[path] = t, t
  info[t] = info[t] or {g = {}, s = {}}
  info[t].b = base
  rawset(t, '__index', function(u, k) return get(t, k, u) end)
  rawset(t, '__newindex', function(u, k, v) return set(t, k, u, v) end)
  rawset(t, '__gc', gc)
  setmetatable(t, {__index = function(_, k) return get(t, k, t) end, __newindex = function(_, k, v) return set(t, k, t, v) end})
end
R['tolua.fn'] = function(n, f) rawset(cur, n, wrap(f)) end
R['tolua.var'] = function(n, g, s) info[cur].g[n], info[cur].s[n] = wrap(g), wrap(s) end
R['tolua.end'] = function() cur = nil end
R['tolua.find'] = function(path)
  local v = _G
  for p in path:gmatch('[^.]+') do
    if type(v) ~= 'table' then return nil end
    v = v[p]
  end
  return v
end";

        static readonly List<LuaFunction> keep = new List<LuaFunction>();
        static readonly LuaFunction gc = ToLua.Gc;
        readonly Lua l = new Lua { Encoding = Encoding.UTF8 };

        public LuaState()
        {
            l.LoadString(Boot, "tolua");
            l.PushCopy((int)LuaRegistry.Index);
            l.PushCFunction(gc);
            l.Call(2, 0);
        }

        /// <summary>
        /// Does nothing here; this state is ready once the constructor has run the boot chunk,
        /// whereas tolua's Start does further setup.
        /// </summary>
        public void Start() { }

        // Runs the chunk and returns its results.
        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            int top = l.GetTop();
            Check(l.LoadString(chunk, chunkName));
            return Run(top, 0);
        }

        // Calls the function at a dotted global path such as "Panel_Hall_Ctrl.openChat"; null when there is none.
        public object[] Call(string name, object[] args)
        {
            int top = l.GetTop();
            l.GetField(LuaRegistry.Index, "tolua.find");
            l.PushString(name);
            Check(l.PCall(1, 1, 0));
            if (!l.IsFunction(-1)) { l.SetTop(top); return null; }
            foreach (object a in args ?? new object[0]) ToLua.Push(l.Handle, a);
            return Run(top, args == null ? 0 : args.Length);
        }

        /// <summary>
        /// Setter only, and name is a single global key that is not split at dots, unlike tolua's
        /// indexer, which also reads and walks dotted paths.
        /// </summary>
        public object this[string name] { set { ToLua.Push(l.Handle, value); l.SetGlobal(name); } }

        object[] Run(int top, int n)
        {
            Check(l.PCall(n, -1, 0));
            object[] r = new object[l.GetTop() - top];
            for (int i = 0; i < r.Length; i++) r[i] = ToLua.ToObject(l.Handle, top + 1 + i);
            l.SetTop(top);
            return r;
        }

        void Check(LuaStatus s)
        {
            if (s == LuaStatus.OK) return;
            string m = l.ToString(-1, false);
            l.Pop(1);
            throw new LuaException(m);
        }

        public void Dispose() => l.Dispose();

        public void BeginClass(Type t, Type baseType) => Op("class", ToLua.Name(t), baseType == null ? null : ToLua.Name(baseType));
        public void BeginEnum(Type t) => Op("class", ToLua.Name(t));
        public void RegFunction(string name, LuaCSFunction f) => Op("fn", name, f);
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set) => Op("var", name, get, set);
        public void EndClass() => Op("end");
        public void EndEnum() => Op("end");

        void Op(string op, params object[] a)
        {
            l.GetField(LuaRegistry.Index, "tolua." + op);
            foreach (object x in a)
            {
                if (x is string s) l.PushString(s);
                else if (x is LuaCSFunction f)
                {
                    LuaFunction g = L => { try { return f(L); } catch (Exception e) { return LuaDLL.toluaL_exception(L, e); } };
                    keep.Add(g);
                    l.PushCFunction(g);
                }
                else l.PushNil();
            }
            Check(l.PCall(a.Length, 0, 0));
        }
    }

    public static class ToLua
    {
        static readonly Dictionary<int, object> objs = new Dictionary<int, object>();
        static readonly Dictionary<int, int> refs = new Dictionary<int, int>();
        static readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        static int next;

        internal static Lua St(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            l.Encoding = Encoding.UTF8;
            return l;
        }

        internal static string Name(Type t) => t.FullName.Replace('+', '.');

        internal static int Gc(IntPtr L)
        {
            try
            {
                IntPtr p = St(L).ToUserData(1);
                if (p == IntPtr.Zero) return 0;
                int id = Marshal.ReadInt32(p);
                if (refs.TryGetValue(id, out int n) && (refs[id] = n - 1) == 0)
                {
                    ids.Remove(objs[id]);
                    objs.Remove(id);
                    refs.Remove(id);
                }
            }
            catch (Exception) { }
            return 0;
        }

        static bool Id(Lua l, int i, out int id)
        {
            id = 0;
            return l.Type(i) == LuaType.UserData && l.RawLen(i) == 4 && objs.ContainsKey(id = Marshal.ReadInt32(l.ToUserData(i)));
        }

        public static object ToObject(IntPtr L, int i)
        {
            Lua l = St(L);
            switch (l.Type(i))
            {
                case LuaType.Number: return l.ToNumber(i);
                case LuaType.String: return l.ToString(i, false);
                case LuaType.Boolean: return l.ToBoolean(i);
                // Tables, functions and userdata not in the object store give null here, where
                // tolua returns LuaTable or LuaFunction objects; numbers always come back as
                // double, so 3 reads as 3.0.
                default: return Id(l, i, out int id) ? objs[id] : null;
            }
        }

        public static void Push(IntPtr L, object o)
        {
            Lua l = St(L);
            switch (o)
            {
                case null: l.PushNil(); break;
                case string s: l.PushString(s); break;
                case bool b: l.PushBoolean(b); break;
                // Enums go to Lua as plain integers here, while tolua pushes them as userdata of
                // their enum type.
                case Enum or int or long or short or byte or sbyte or uint or ushort or ulong: l.PushInteger(Convert.ToInt64(o)); break;
                case float or double or decimal: l.PushNumber(Convert.ToDouble(o)); break;
                // An array becomes a new 1-based Lua table, so changes made in Lua never reach the
                // C# array; tolua pushes arrays as userdata over the array itself.
                case Array a:
                    l.CreateTable(a.Length, 0);
                    for (int i = 0; i < a.Length; i++) { Push(L, a.GetValue(i)); l.RawSetInteger(-2, i + 1); }
                    break;
                default: PushObject(L, o); break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            Lua l = St(L);
            if (o == null || o.Equals(null)) { l.PushNil(); return; }
            bool val = o.GetType().IsValueType;
            if (val || !ids.TryGetValue(o, out int id))
            {
                objs[id = ++next] = o;
                if (!val) ids[o] = id;
            }
            l.GetField(LuaRegistry.Index, "tolua.C");
            if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
            l.Pop(1);
            Marshal.WriteInt32(l.NewUserData(4), id);
            refs[id] = refs.GetValueOrDefault(id) + 1;
            l.GetField(LuaRegistry.Index, "tolua.N");
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                if (t == null) { l.GetField(LuaRegistry.Index, "tolua.D"); break; }
                if (l.GetField(-1, Name(t)) == LuaType.Table) break;
                l.Pop(1);
            }
            l.SetMetaTable(-3);
            l.Pop(1);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }

        public static void SetBack(IntPtr L, int i, object o)
        {
            if (Id(St(L), i, out int id)) objs[id] = o;
        }

        internal static Exception Bad(Lua l, int i, string want) =>
            new LuaException($"bad argument #{i} ({want} expected, got {l.TypeName(l.Type(i))})");

        static object To(Lua l, int i, Type t)
        {
            i = l.AbsIndex(i);
            LuaType lt = l.Type(i);
            if (lt <= LuaType.Nil) return null;
            if (lt == LuaType.Table && t.IsArray)
            {
                Type e = t.GetElementType();
                Array a = Array.CreateInstance(e, (int)l.RawLen(i));
                for (int j = 0; j < a.Length; j++) { l.RawGetInteger(i, j + 1); a.SetValue(To(l, -1, e), j); l.Pop(1); }
                return a;
            }
            object o = ToObject(l.Handle, i);
            if (o is double d && (t.IsPrimitive || t.IsEnum)) return t.IsEnum ? Enum.ToObject(t, (long)d) : Convert.ChangeType(d, t);
            if (o is double && t == typeof(string)) return l.ToString(i, false);
            if (t.IsInstanceOfType(o)) return o;
            throw Bad(l, i, t.Name);
        }

        public static string CheckString(IntPtr L, int i) => (string)To(St(L), i, typeof(string));
        public static string[] CheckStringArray(IntPtr L, int i) => (string[])To(St(L), i, typeof(string[]));
        public static T[] CheckNumberArray<T>(IntPtr L, int i) => (T[])To(St(L), i, typeof(T[]));
        public static T[] CheckObjectArray<T>(IntPtr L, int i) => (T[])To(St(L), i, typeof(T[]));
        public static object CheckObject(IntPtr L, int i, Type t) => To(St(L), i, t);

        public static object CheckUnityObject(IntPtr L, int i, Type t)
        {
            object o = To(St(L), i, t);
            return o != null && o.Equals(null) ? null : o;
        }

        public static void CheckArgsCount(IntPtr L, int n)
        {
            int c = St(L).GetTop();
            if (c != n) throw new LuaException($"no overload for method takes '{c}' arguments");
        }
    }

    public static class LuaDLL
    {
        public static void lua_pushboolean(IntPtr L, bool b) => ToLua.St(L).PushBoolean(b);
        public static void lua_pushinteger(IntPtr L, long n) => ToLua.St(L).PushInteger(n);
        public static void lua_pushnumber(IntPtr L, double n) => ToLua.St(L).PushNumber(n);
        public static void lua_pushstring(IntPtr L, string s) => ToLua.St(L).PushString(s);
        public static void lua_pushnil(IntPtr L) => ToLua.St(L).PushNil();
        public static double lua_tonumber(IntPtr L, int i) => ToLua.St(L).ToNumber(i);

        public static bool luaL_checkboolean(IntPtr L, int i)
        {
            Lua l = ToLua.St(L);
            return l.IsBoolean(i) ? l.ToBoolean(i) : throw ToLua.Bad(l, i, "boolean");
        }

        public static double luaL_checknumber(IntPtr L, int i)
        {
            Lua l = ToLua.St(L);
            return l.ToNumberX(i) ?? throw ToLua.Bad(l, i, "number");
        }

        /// <summary>
        /// Pushes the error marker and message and returns 2 instead of raising, unlike tolua's,
        /// which raises a Lua error; only a function registered through Op turns these two values
        /// into an error, by way of the boot chunk's chk.
        /// </summary>
        public static int tolua_error(IntPtr L, string msg)
        {
            Lua l = ToLua.St(L);
            l.GetField(LuaRegistry.Index, "tolua.E");
            l.PushString(msg);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null) => tolua_error(L, msg ?? e.Message);
    }
}
