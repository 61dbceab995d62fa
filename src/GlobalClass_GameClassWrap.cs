/*
 * Exposes fields of GlobalClass.GameClass to Lua as getter callbacks that the tolua runtime calls
 * with a raw Lua state pointer. Instance getters take the GameClass object from Lua stack slot 1,
 * read one field, push it back as a Lua value and report one result. Any failure becomes a Lua
 * error whose text tells a nil receiver apart from other failures. Static getters skip the stack
 * and the error handling and push a class-level value directly. Nothing is cached here: each call
 * reads the field at that moment, so a C# change is visible on the next Lua access.
 */
using LuaInterface;
using System;
using UnityEngine;

public partial class GlobalClass_GameClassWrap
{
	/// <summary>
	/// The attribute lets native Lua code call this static method back under ahead-of-time
	/// compilation, where a managed delegate cannot be generated at run time. The method must keep
	/// the LuaCSFunction shape, taking the state pointer and returning the number of results
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_Jade(IntPtr L)
	{
		// obj is declared outside the try so the catch block can still read it. It stays null when
		// ToObject throws or slot 1 holds nil, and that null check picks the error message below.
		object obj = null;

		try
		{
			// When Lua indexes an object, as in x.Go_jewel2_Jade, the object itself is passed as
			// the first argument, so slot 1 holds the wrapped GameClass instance.
			obj = ToLua.ToObject(L, 1);
			// If slot 1 holds some other C# object, this cast throws InvalidCastException. obj is
			// already non-null at that point, so the catch reports the cast message rather than
			// the nil text.
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// With a nil receiver the cast of null succeeds, and it is this member access that
			// throws NullReferenceException. The catch then maps that exception to the nil-index
			// message because obj is still null.
			UnityEngine.GameObject ret = gameClass.Go_jewel2_Jade;
			// ToLua.Push picks its UnityEngine.GameObject overload, so Lua receives the object as
			// userdata that its own wrapper can index further.
			ToLua.Push(L, ret);
			// The return value tells Lua how many values this call left on the stack for the
			// caller. Here that is the single field value pushed just above.
			return 1;
		}
		catch (Exception e)
		{
			// Two traced cases: a nil receiver gives "attempt to index Go_jewel2_Jade on a nil
			// value", while a wrong-typed receiver gives the InvalidCastException text.
			// toluaL_exception turns the managed exception into a Lua error, so the Lua caller
			// sees a script error rather than a C# crash.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Jade on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_Pearl(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// Only the field read and the field name in the error text differ from
			// get_Go_jewel2_Jade. The receiver lookup, cast, push and catch steps are the same.
			UnityEngine.GameObject ret = gameClass.Go_jewel2_Pearl;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The literal embeds this getter's own field name, so a Lua error points at exactly
			// the member that was indexed on a nil value.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Pearl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Ruby(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// The GameObject reference is read at call time. If C# later assigns a different
			// object to this field, the next Lua access returns the new one.
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Ruby;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Ruby on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Green(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Green;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Green on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Topaz(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Topaz;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Topaz on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Sapphire(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Sapphire;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Sapphire on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Diamond(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Diamond;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Diamond on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The getters from here down to get_Go_jewel3_Diamond2 read the fields with the trailing 2.
	/// Each is a separate member of GameClass, independent of the same-named field without the
	/// suffix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel1_White2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel1_White2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_White2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel1_Green2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel1_Green2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Green2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel1_Black2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel1_Black2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Black2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel1_Agate2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel1_Agate2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Agate2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel1_Amber2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel1_Amber2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Amber2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This getter keeps the lower-case "emerald2" exactly as the field is named. The text in the
	/// nil message matches that spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_emerald2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel2_emerald2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_emerald2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_CatEye2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel2_CatEye2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_CatEye2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_Amethyst2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel2_Amethyst2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Amethyst2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_Jade2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel2_Jade2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Jade2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel2_Pearl2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel2_Pearl2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Pearl2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Like every instance getter here, a call through the class table instead of an object leaves
	/// something other than a GameClass in slot 1. That case fails through the catch below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Ruby2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Ruby2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Ruby2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Green2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Green2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Green2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Topaz2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Topaz2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Topaz2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Sapphire2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Sapphire2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Sapphire2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_jewel3_Diamond2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_jewel3_Diamond2;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Diamond2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Go_digger, Go_digger_obj and Go_ani_obj follow the same receiver, read, push and catch steps
	/// as the jewel getters. Each returns one GameObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_digger(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_digger;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_digger on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_digger_obj(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_digger_obj;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_digger_obj on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Go_ani_obj(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject ret = gameClass.Go_ani_obj;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_ani_obj on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_f_brickArray(IntPtr L)
	{
		// f_brickArray is static, so slot 1 is never read and no try/catch is needed: there is no
		// receiver that could be nil or the wrong type. The same class-level value is returned
		// whether Lua reaches it through an instance or the class, and the push uses the
		// ToLua.Push overload for the field's type.
		ToLua.Push(L, GlobalClass.GameClass.f_brickArray);
		// Still one result. Slot 1 and any other arguments stay on the stack below it, and Lua
		// only takes the top value counted here.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_f_publicTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// f_publicTime is a per-instance float, so it needs the receiver from slot 1, unlike
			// the static float read in get_f_SuperBetLocalPosition_x.
			float ret = gameClass.f_publicTime;
			// lua_pushnumber widens the float to a Lua number. For example, 0.1f arrives as about
			// 0.10000000149, so a Lua test such as t == 0.1 is false.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index f_publicTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_f_upFallDelayTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// f_upFallDelayTime is read per instance. Two GameClass objects can report different
			// values here, unlike the static members.
			float ret = gameClass.f_upFallDelayTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index f_upFallDelayTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_f_SuperBetLocalPosition_x(IntPtr L)
	{
		// A class-level float pushed without touching the stack arguments or catching errors. The
		// same float-to-double widening described for f_publicTime applies to this value.
		LuaDLL.lua_pushnumber(L, GlobalClass.GameClass.f_SuperBetLocalPosition_x);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_errorCause(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// Strings use lua_pushstring rather than ToLua.Push, so Lua receives a plain string
			// value instead of userdata wrapping the C# object.
			string ret = gameClass.str_errorCause;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_errorCause on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_adminMessage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// str_adminMessage is an instance field, so this getter needs a valid receiver in slot
			// 1. It fails with the nil-index text otherwise.
			string ret = gameClass.str_adminMessage;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_adminMessage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_configS1(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// configS1 through configS5 are five separate instance fields with five getters, each
			// reading only its own field. Adding a sixth would need its own getter written in the
			// same shape.
			string ret = gameClass.configS1;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_configS2(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			string ret = gameClass.configS2;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_configS3(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			string ret = gameClass.configS3;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS3 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_configS4(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			string ret = gameClass.configS4;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS4 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_configS5(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			string ret = gameClass.configS5;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS5 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_roundData(IntPtr L)
	{
		// str_roundData is static, so this getter takes no receiver and has no error path. It
		// returns the one shared string for every caller.
		LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_roundData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_compareX(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// str_compareX and str_compareY are read independently by two separate calls. Lua code
			// that needs both sees each value as it stands at the moment of its own access.
			string ret = gameClass.str_compareX;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_compareX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_compareY(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			string ret = gameClass.str_compareY;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_compareY on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_init(IntPtr L)
	{
		// Like str_roundData, str_init is a class-level string pushed directly, without any stack
		// argument check.
		LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_init);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_suppliment(IntPtr L)
	{
		// str_suppliment keeps the field's spelling exactly. Lua must use this same key for the
		// value to be found.
		LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_suppliment);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_groupBallanceData(IntPtr L)
	{
		// A static string pushed the same way as str_init. The instance that Lua indexed through
		// does not affect the result.
		LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_groupBallanceData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_str_turnDesData(IntPtr L)
	{
		// The last of the class-level strings. Again one result is returned and no exception is
		// caught here.
		LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_turnDesData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_currentTurn(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// lua_pushinteger hands the int over as a Lua integer. Every 32-bit value fits, so no
			// rounding happens, unlike the float fields.
			int ret = gameClass.int_currentTurn;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_currentTurn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_currentGroup(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// int_currentGroup is per instance and is read separately from int_groupInRound and
			// int_currentTurn. Each getter reflects only its own field.
			int ret = gameClass.int_currentGroup;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_currentGroup on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_turnsThisRound(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			int ret = gameClass.int_turnsThisRound;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_turnsThisRound on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_groupInRound(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			int ret = gameClass.int_groupInRound;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_groupInRound on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_brickAmount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// int_brickAmount is an instance count, kept apart from the static f_brickArray. This
			// getter reads the int field only and does not inspect the array.
			int ret = gameClass.int_brickAmount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_brickAmount on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_level(IntPtr L)
	{
		// int_level is static and is pushed directly. A missing or nil receiver does not cause an
		// error here.
		LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.int_level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_grid(IntPtr L)
	{
		// int_grid is also class-level, so every GameClass instance and the class itself report
		// the same value.
		LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.int_grid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_helpPage(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// int_helpPage is per instance. A nil receiver yields "attempt to index int_helpPage
			// on a nil value" through the catch.
			int ret = gameClass.int_helpPage;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_helpPage on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_int_AddTodayScore(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass gameClass = (GlobalClass.GameClass)obj;
			// The final getter reads int_AddTodayScore from the receiver in slot 1. It follows the
			// same integer push and one-result return as the other int instance getters.
			int ret = gameClass.int_AddTodayScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_AddTodayScore on a nil value" : e.Message);
		}
	}
}
