/*
 * Lua-callable setters that let scripts assign fields on GlobalClass.GameClass, each one
 * registered elsewhere in this partial class as a LuaCSFunction. Instance setters share one path:
 * read the target object from stack slot 1, check and convert the new value in slot 2, store it in
 * the field, then write the object back into slot 1. Static setters skip slot 1 and store straight
 * into the static field. Any exception is turned into a Lua error, and a nil target gets its own
 * "attempt to index … on a nil value" text.
 */
using System;
using LuaInterface;

public partial class GlobalClass_GameClassWrap {
	/// <summary>
	/// The attribute marks this static method as a native callback so Lua can call it even in
	/// ahead-of-time compiled builds. The Lua call arrives as (object, value), which is why the
	/// object is read from index 1 and the value from index 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Diamond(IntPtr L) {
		// obj is declared outside the try so the catch block can tell whether the target object
		// was ever found.
		object obj = null;
		try {
			// If slot 1 holds nil, obj stays null and the code keeps going, so the failure shows
			// up in a later line and is reported by the catch block.
			obj = ToLua.ToObject(L, 1);
			// If obj is null, this cast or the field store below throws. The catch block then
			// reports a nil index instead of the raw exception message.
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			// The value must be a UnityEngine.GameObject, and a wrong type throws here before the
			// field is touched, so a failed call leaves the old value in place.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Diamond = arg0;
			// Writes self back into slot 1. This matters if GameClass is a struct, because the
			// cast above would have unboxed a copy and the change would be lost without it.
			ToLua.SetBack(L, 1, self);
			// Returns 0 because a setter pushes no results onto the Lua stack.
			return 0;
		}
		catch(Exception e) {
			// A null obj wins over the real cause. Even a bad argument type is reported as
			// "attempt to index Go_jewel3_Diamond on a nil value" when slot 1 was nil. Otherwise
			// the exception's own message is passed to Lua.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Diamond on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as the setter above. Only the field assigned and the field name in the
	/// nil-index message change, so when adding a setter both must be edited together.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel1_White2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel1_White2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_White2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel1_Green2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel1_Green2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Green2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel1_Black2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel1_Black2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Black2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel1_Agate2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel1_Agate2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Agate2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel1_Amber2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel1_Amber2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel1_Amber2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The field name keeps its lowercase spelling here and in the error string, so Lua code must
	/// use exactly this spelling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel2_emerald2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel2_emerald2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_emerald2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel2_CatEye2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel2_CatEye2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_CatEye2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel2_Amethyst2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel2_Amethyst2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Amethyst2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel2_Jade2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel2_Jade2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Jade2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel2_Pearl2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel2_Pearl2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel2_Pearl2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Ruby2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Ruby2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Ruby2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Green2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Green2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Green2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Topaz2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Topaz2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Topaz2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Sapphire2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Sapphire2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Sapphire2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_jewel3_Diamond2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_jewel3_Diamond2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_jewel3_Diamond2 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Uses the same GameObject setter path as the jewel fields. A value that is not a GameObject
	/// is rejected with the checker's message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_digger(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_digger = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_digger on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_digger_obj(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_digger_obj = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_digger_obj on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Go_ani_obj(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			self.Go_ani_obj = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Go_ani_obj on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets a static field, so slot 1 (the table or object Lua indexed) is ignored and only the
	/// value in slot 2 is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_f_brickArray(IntPtr L) {
		try {
			// Converts the Lua value in slot 2 into a float array and throws if it cannot. The
			// field then holds whatever array is returned, replacing the old reference as a whole.
			float[] arg0 = ToLua.CheckNumberArray<float>(L, 2);
			GlobalClass.GameClass.f_brickArray = arg0;
			return 0;
		}
		catch(Exception e) {
			// Static setters have no target object that could be nil, so the plain exception form
			// is used with no nil-index text.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same path as the GameObject setters, but the value is checked as a Lua number instead of a
	/// Unity object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_f_publicTime(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			// The Lua number arrives as a double and is narrowed to float, so precision is lost.
			// For example, 0.1 is stored as the nearest float, about 0.100000001.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			self.f_publicTime = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index f_publicTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_f_upFallDelayTime(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			self.f_upFallDelayTime = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index f_upFallDelayTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static float setter: it reads only slot 2, narrows it to float and stores it with no
	/// write-back step.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_f_SuperBetLocalPosition_x(IntPtr L) {
		try {
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			GlobalClass.GameClass.f_SuperBetLocalPosition_x = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// String setter. ToLua.CheckString validates slot 2 and throws on a value it cannot accept, so
	/// a failed call leaves str_errorCause unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_errorCause(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.str_errorCause = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_errorCause on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_adminMessage(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.str_adminMessage = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_adminMessage on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// configS1 through configS5 each have their own copy of the string-setter pattern. A message
	/// naming one of them came from that field's own setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_configS1(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.configS1 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_configS2(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.configS2 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_configS3(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.configS3 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS3 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_configS4(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.configS4 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS4 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_configS5(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.configS5 = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configS5 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// str_roundData is static, so it is set without reading the object in slot 1. Every GameClass
	/// instance sees the new value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_roundData(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			GlobalClass.GameClass.str_roundData = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// str_compareX and str_compareY are per-instance strings and go through the object-then-value
	/// path with write-back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_compareX(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.str_compareX = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_compareX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_compareY(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.str_compareY = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_compareY on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static string setter like str_roundData. Errors carry only the exception text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_init(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			GlobalClass.GameClass.str_init = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_suppliment(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			GlobalClass.GameClass.str_suppliment = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_groupBallanceData(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			GlobalClass.GameClass.str_groupBallanceData = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_str_turnDesData(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			GlobalClass.GameClass.str_turnDesData = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Integer setter: the value is checked as a Lua number and then cast to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_currentTurn(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			// The cast to int drops any fractional part toward zero, so 3.7 becomes 3 and -2.5
			// becomes -2. Lua code that passes a non-integer is not rejected.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_currentTurn = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_currentTurn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_currentGroup(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_currentGroup = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_currentGroup on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_turnsThisRound(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_turnsThisRound = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_turnsThisRound on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_groupInRound(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_groupInRound = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_groupInRound on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same int conversion as the other counters, so a fractional brick amount such as 4.9 is
	/// stored as 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_brickAmount(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_brickAmount = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_brickAmount on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static int setter: it reads slot 2 only, truncates it to int, and shares the value across
	/// all instances.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_level(IntPtr L) {
		try {
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			GlobalClass.GameClass.int_level = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same static path as int_level. Truncation applies here too, so 8.5 is stored as 8.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_grid(IntPtr L) {
		try {
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			GlobalClass.GameClass.int_grid = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance int setter using the same path as int_currentTurn, including write-back to slot 1
	/// and the nil-index message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_int_helpPage(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.int_helpPage = arg0;
			ToLua.SetBack(L, 1, self);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_helpPage on a nil value" : e.Message);
		}
	}
}
