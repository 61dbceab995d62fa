/// <summary>
/// Exposes UIWidgetContainer to Lua through tolua. Register must run on a LuaState before scripts
/// use the type: it opens a class inheriting from MonoBehaviour, binds three callbacks, then closes
/// the class. Calling New from Lua always raises an error, equality compares the two arguments, and
/// tostring returns the object's ToString text or nil.
/// </summary>
public class UIWidgetContainerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIWidgetContainer), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateUIWidgetContainer));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIWidgetContainer(System.IntPtr L)
	{
		return LuaInterface.LuaDLL.tolua_error(L, "UIWidgetContainer class does not have a constructor function");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object a1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object a2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, not plain reference equality.
			bool o = a1 == a2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Turns any exception into a Lua error instead of letting it cross the native callback
			// boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		else
			LuaInterface.LuaDLL.lua_pushnil(L);
		return 1;
	}
}
