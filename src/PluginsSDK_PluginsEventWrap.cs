/*
 * Makes the PluginsSDK.PluginsEvent enum readable from Lua scripts. Register opens an enum table
 * on the LuaState, binds each member name to a getter callback, adds the IntToEnum function and
 * then closes the table. Each getter and IntToEnum is a static callback that receives the raw Lua
 * state pointer. It pushes exactly one enum value onto the Lua stack and returns 1, which is the
 * number of results Lua takes from the call. No fields or shared state exist; the Lua stack is the
 * only channel between the callbacks and the script.
 */
using LuaInterface;

public class PluginsSDK_PluginsEventWrap
{
	/// <summary>
	/// Builds the Lua-side table for the enum. Every RegVar call passes null as the setter, so Lua
	/// gets only a getter for each name and has no C# setter to reach when a script assigns to one
	/// of these keys.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginEnum has to come before the RegVar and RegFunction calls, and EndEnum has to follow
		// them, because the registrations in between go into the table opened for this enum type.
		L.BeginEnum(typeof(PluginsSDK.PluginsEvent));
		// The string is the key that scripts look up, and the delegate is what runs when they do.
		// Here the two always match the C# member name, so renaming a member means updating the
		// string, the getter method and the enum access inside it together. A member not listed
		// here cannot be read by name from Lua, though IntToEnum can still produce it from its
		// number.
		L.RegVar("PAY_ALIPAY", get_PAY_ALIPAY, null);
		L.RegVar("PAY_BAIDUPAY", get_PAY_BAIDUPAY, null);
		L.RegVar("PAY_360PAY", get_PAY_360PAY, null);
		L.RegVar("PAY_4", get_PAY_4, null);
		L.RegVar("PAY_HEPAY", get_PAY_HEPAY, null);
		L.RegVar("PAY_100", get_PAY_100, null);
		L.RegVar("UM_INITUMMSG", get_UM_INITUMMSG, null);
		L.RegVar("UM_START_LEVEL", get_UM_START_LEVEL, null);
		L.RegVar("UM_FAIL_LEVEL", get_UM_FAIL_LEVEL, null);
		L.RegVar("UM_FINISH_LEVEL", get_UM_FINISH_LEVEL, null);
		L.RegVar("UM_PAY", get_UM_PAY, null);
		L.RegVar("UM_BUY", get_UM_BUY, null);
		L.RegVar("UM_USE", get_UM_USE, null);
		L.RegVar("UM_BONUS", get_UM_BONUS, null);
		L.RegVar("UM_PLAYER_INFO", get_UM_PLAYER_INFO, null);
		L.RegVar("UM_PLAYER_LEVEL", get_UM_PLAYER_LEVEL, null);
		L.RegVar("UM_FEEDBACK", get_UM_FEEDBACK, null);
		// Init is one of the few names without a prefix; it is bound the same way as every other
		// member.
		L.RegVar("Init", get_Init, null);
		L.RegVar("PLATFORM_3001LOGIN", get_PLATFORM_3001LOGIN, null);
		L.RegVar("PLATFORM_3002LOGIN", get_PLATFORM_3002LOGIN, null);
		L.RegVar("PLATFORM_3003LOGIN", get_PLATFORM_3003LOGIN, null);
		L.RegVar("QIHOO_360QUIT", get_QIHOO_360QUIT, null);
		L.RegVar("QIHOO_360STATUS", get_QIHOO_360STATUS, null);
		// Lua table keys are case-sensitive, so scripts must spell this mixed-case name exactly as
		// registered.
		L.RegVar("CONNECTIONSTATUS_Android", get_CONNECTIONSTATUS_Android, null);
		L.RegVar("REGISTER_WEBSERVICE", get_REGISTER_WEBSERVICE, null);
		L.RegVar("GAME_LOGOUT", get_GAME_LOGOUT, null);
		L.RegVar("GAME_QUIT", get_GAME_QUIT, null);
		L.RegVar("HEGAME_MOREGAME", get_HEGAME_MOREGAME, null);
		L.RegVar("HEGAME_SHAREGAME", get_HEGAME_SHAREGAME, null);
		L.RegVar("UPDATEUSERINFO", get_UPDATEUSERINFO, null);
		// The k-prefixed names follow the same pattern as the upper-case names above; only the
		// registered strings differ.
		L.RegVar("kInitSuccess", get_kInitSuccess, null);
		L.RegVar("kInitFail", get_kInitFail, null);
		L.RegVar("kLoginSuccess", get_kLoginSuccess, null);
		L.RegVar("kLoginNetworkError", get_kLoginNetworkError, null);
		L.RegVar("kLoginNoNeed", get_kLoginNoNeed, null);
		L.RegVar("kLoginFail", get_kLoginFail, null);
		L.RegVar("kLoginCancel", get_kLoginCancel, null);
		L.RegVar("kLogoutSuccess", get_kLogoutSuccess, null);
		L.RegVar("kLogoutFail", get_kLogoutFail, null);
		L.RegVar("kPlatformEnter", get_kPlatformEnter, null);
		L.RegVar("kPlatformBack", get_kPlatformBack, null);
		L.RegVar("kPausePage", get_kPausePage, null);
		L.RegVar("kExitPage", get_kExitPage, null);
		L.RegVar("kAntiAddictionQuery", get_kAntiAddictionQuery, null);
		L.RegVar("kRealNameRegister", get_kRealNameRegister, null);
		L.RegVar("kAccountSwitchSuccess", get_kAccountSwitchSuccess, null);
		L.RegVar("kAccountSwitchFail", get_kAccountSwitchFail, null);
		L.RegVar("kOpenShop", get_kOpenShop, null);
		L.RegVar("COPYTEXT", get_COPYTEXT, null);
		L.RegVar("GETTEXT", get_GETTEXT, null);
		L.RegVar("GETCODES", get_GETCODES, null);
		// RegFunction is used here instead of RegVar, so scripts call IntToEnum with an argument
		// rather than reading it as a value.
		L.RegFunction("IntToEnum", IntToEnum);
		// Closes the table that BeginEnum opened; anything registered after this line would not
		// land in the enum's table.
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback with the LuaCSFunction delegate type marks the static method as one that
	/// native Lua code calls back into. Ahead-of-time compiled Mono and IL2CPP builds need this
	/// attribute to reach the method through a native function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_ALIPAY(System.IntPtr L)
	{
		// Pushes the enum value itself rather than its integer, so Lua receives whatever
		// representation ToLua.Push gives this enum type. The return value of 1 is the count of
		// values left on the stack for the caller.
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_ALIPAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_BAIDUPAY(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_BAIDUPAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_360PAY(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_360PAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_4(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_HEPAY(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_HEPAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PAY_100(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PAY_100);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_INITUMMSG(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_INITUMMSG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_START_LEVEL(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_START_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_FAIL_LEVEL(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_FAIL_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_FINISH_LEVEL(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_FINISH_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_PAY(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_PAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_BUY(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_BUY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_USE(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_USE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_BONUS(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_BONUS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_PLAYER_INFO(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_PLAYER_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_PLAYER_LEVEL(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_PLAYER_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UM_FEEDBACK(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UM_FEEDBACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Init(System.IntPtr L)
	{
		// Same shape as the other getters: one push and a return of 1. Adding a new member follows
		// this pattern plus a matching RegVar line in Register.
		ToLua.Push(L, PluginsSDK.PluginsEvent.Init);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PLATFORM_3001LOGIN(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PLATFORM_3001LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PLATFORM_3002LOGIN(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PLATFORM_3002LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PLATFORM_3003LOGIN(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.PLATFORM_3003LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QIHOO_360QUIT(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.QIHOO_360QUIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QIHOO_360STATUS(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.QIHOO_360STATUS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CONNECTIONSTATUS_Android(System.IntPtr L)
	{
		// The getter pushes the enum member whose C# name is CONNECTIONSTATUS_Android, matching
		// the mixed-case key registered for it.
		ToLua.Push(L, PluginsSDK.PluginsEvent.CONNECTIONSTATUS_Android);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_REGISTER_WEBSERVICE(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.REGISTER_WEBSERVICE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GAME_LOGOUT(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.GAME_LOGOUT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GAME_QUIT(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.GAME_QUIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HEGAME_MOREGAME(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.HEGAME_MOREGAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HEGAME_SHAREGAME(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.HEGAME_SHAREGAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UPDATEUSERINFO(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.UPDATEUSERINFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kInitSuccess(System.IntPtr L)
	{
		// Pushes kInitSuccess. As with every getter, a wrong return count would leave Lua reading
		// the wrong number of values from the stack.
		ToLua.Push(L, PluginsSDK.PluginsEvent.kInitSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kInitFail(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kInitFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLoginSuccess(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLoginSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLoginNetworkError(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLoginNetworkError);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLoginNoNeed(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLoginNoNeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLoginFail(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLoginFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLoginCancel(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLoginCancel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLogoutSuccess(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLogoutSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLogoutFail(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kLogoutFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kPlatformEnter(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kPlatformEnter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kPlatformBack(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kPlatformBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kPausePage(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kPausePage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kExitPage(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kExitPage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kAntiAddictionQuery(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kAntiAddictionQuery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kRealNameRegister(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kRealNameRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kAccountSwitchSuccess(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kAccountSwitchSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kAccountSwitchFail(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.kAccountSwitchFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kOpenShop(System.IntPtr L)
	{
		// Pushes kOpenShop, the same single-value push and return of 1 used by every other getter.
		ToLua.Push(L, PluginsSDK.PluginsEvent.kOpenShop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_COPYTEXT(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.COPYTEXT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GETTEXT(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.GETTEXT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GETCODES(System.IntPtr L)
	{
		ToLua.Push(L, PluginsSDK.PluginsEvent.GETCODES);
		// Pushes GETCODES, the last registered member, which Register binds just before it adds
		// IntToEnum.
		return 1;
	}

	/// <summary>
	/// Converts a number coming from Lua into a PluginsEvent and pushes that enum value back, so
	/// scripts can turn stored or received integers into the same kind of value the named getters
	/// return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber reads stack slot 1 as a double, and the cast to int truncates toward zero.
		// For example, 3.9 becomes 3 and -1.5 becomes -1. In the Lua C API, an argument that is
		// missing or cannot be converted to a number reads as 0, so such a call yields the enum
		// value 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# cast to an enum does not check that the value is defined. Passing 9999 therefore
		// produces a PluginsEvent that holds 9999 even when no named member has that value.
		PluginsSDK.PluginsEvent o = (PluginsSDK.PluginsEvent)arg0;
		// The converted value is pushed the same way the named getters push theirs, so Lua sees
		// the same kind of value from either route.
		ToLua.Push(L, o);
		// One result is returned to Lua, the enum pushed on the line above.
		return 1;
	}
}
