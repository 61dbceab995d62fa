/// <summary>
/// Exposes LuaFramework.GameManager to Lua scripts through the ToLua binding layer. Register opens
/// a class entry with Manager as its base type, binds each Lua-visible name to a static callback
/// and closes the entry; the callbacks only attach to this class if they are registered between
/// BeginClass and EndClass. Each method callback checks the argument count, takes the GameManager
/// instance from stack slot 1, converts the remaining slots, calls the C# member, pushes any result
/// and returns how many values it pushed. Most callbacks catch exceptions and turn them into Lua
/// errors with toluaL_exception.
/// </summary>
public class LuaFramework_GameManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Manager is passed as the base type, so this class entry is linked under the binding
		// registered for Manager.
		L.BeginClass(typeof(LuaFramework.GameManager), typeof(Manager));
		L.RegFunction("InitGui", new LuaInterface.LuaCSFunction(InitGui));
		L.RegFunction("CheckExtractResource", new LuaInterface.LuaCSFunction(CheckExtractResource));
		L.RegFunction("GetVersion", new LuaInterface.LuaCSFunction(GetVersion));
		L.RegFunction("GetLuaVersion", new LuaInterface.LuaCSFunction(GetLuaVersion));
		L.RegFunction("OnResourceInited", new LuaInterface.LuaCSFunction(OnResourceInited));
		L.RegFunction("StartLuaScript", new LuaInterface.LuaCSFunction(StartLuaScript));
		L.RegFunction("LoadScene", new LuaInterface.LuaCSFunction(LoadScene));
		L.RegFunction("CloseSocket", new LuaInterface.LuaCSFunction(CloseSocket));
		L.RegFunction("CloseSocketByGameLoginOut", new LuaInterface.LuaCSFunction(CloseSocketByGameLoginOut));
		L.RegFunction("ReStartConectionServer", new LuaInterface.LuaCSFunction(ReStartConectionServer));
		// "New" is bound to a function that always raises an error, so scripts cannot construct a
		// GameManager and must work with an existing instance.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaFramework_GameManager));
		// These two entries are metamethods, so Lua's == operator and tostring() on a GameManager
		// go through op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter with a setter. bInitialize is a static field, so both of its
		// accessors skip the instance in slot 1, while downloadFilesDic is read from and written
		// to the instance.
		L.RegVar("bInitialize", new LuaInterface.LuaCSFunction(get_bInitialize), new LuaInterface.LuaCSFunction(set_bInitialize));
		L.RegVar("downloadFilesDic", new LuaInterface.LuaCSFunction(get_downloadFilesDic), new LuaInterface.LuaCSFunction(set_downloadFilesDic));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code can call on ahead-of-time
	/// compiled platforms, where managed delegates cannot be marshalled otherwise.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaFramework_GameManager(System.IntPtr L)
	{
		// tolua_error raises the Lua error, and its return value is passed straight back to the
		// Lua runtime.
		return LuaInterface.LuaDLL.tolua_error(L, "LuaFramework.GameManager class does not have a constructor function");
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitGui(System.IntPtr L)
	{
		try
		{
			// Only self is expected, so a call must use colon syntax, as in gm:InitGui(). It
			// returns 0 because nothing is pushed.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.InitGui();
			return 0;
		}
		catch(System.Exception e)
		{
			// The exception is handed to toluaL_exception, which raises it as a Lua error with the
			// exception's message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckExtractResource(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.CheckExtractResource();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVersion(System.IntPtr L)
	{
		try
		{
			// Two slots are required: the instance and a string. For gm:GetVersion("x"), slot 1
			// holds gm and slot 2 holds "x". The int result is pushed and 1 is returned.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int o = obj.GetVersion(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetLuaVersion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			// Slot 2 must hold a Lua boolean. The string result of GetLuaVersion is then pushed as
			// the single return value.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			string o = obj.GetLuaVersion(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnResourceInited(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.OnResourceInited();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartLuaScript(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.StartLuaScript();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadScene(System.IntPtr L)
	{
		try
		{
			// LoadScene takes the instance plus one string argument from slot 2 and returns
			// nothing to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadScene(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseSocket(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.CloseSocket();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseSocketByGameLoginOut(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.CloseSocketByGameLoginOut();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReStartConectionServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager obj = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			obj.ReStartConectionServer();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject, so either side may be nil without an
			// argument error. Casting both sides to UnityEngine.Object makes == use Unity's
			// overloaded equality, so a destroyed object compares equal to nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// There is no try/catch here. A nil value in slot 1 yields nil instead of a string.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if(obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L,obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bInitialize(System.IntPtr L)
	{
		// The value comes from the static field, so it is the same whichever GameManager the
		// script reads it through.
		LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.GameManager.bInitialize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_downloadFilesDic(System.IntPtr L)
	{
		// obj is declared before the try block so the catch can tell whether slot 1 was nil and
		// choose its message.
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.GameManager self = (LuaFramework.GameManager)obj;
			System.Collections.Generic.Dictionary<string,string> ret = self.downloadFilesDic;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// If slot 1 is nil, obj stays null and the cast passes null through. Reading
			// self.downloadFilesDic then throws NullReferenceException, and the catch replaces
			// that message with the "attempt to index" text. Any other failure keeps the
			// exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index downloadFilesDic on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bInitialize(System.IntPtr L)
	{
		try
		{
			// Slot 1 holds whatever the assignment was made through and is ignored. The new value
			// is read from slot 2, which must be a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaFramework.GameManager.bInitialize = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_downloadFilesDic(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.GameManager self = (LuaFramework.GameManager)obj;
			// Slot 2 is checked against Dictionary<string,string>, and a mismatch throws into the
			// catch below. The assignment replaces the instance's dictionary reference; it does
			// not copy the entries.
			System.Collections.Generic.Dictionary<string,string> arg0 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string,string>));
			self.downloadFilesDic = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index downloadFilesDic on a nil value" : e.Message);
		}
	}
}
