/// <summary>
/// Exposes the UIInput.Validation enum to Lua through the ToLua binding layer. Register runs
/// against a LuaState: it opens an enum table, binds each member name to a getter, adds an
/// IntToEnum function, and then closes the table. Each getter, and IntToEnum, pushes one enum value
/// onto the Lua stack and returns 1, which is the count of results Lua receives.
/// </summary>
public class UIInput_ValidationWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Every RegVar and RegFunction call sits between BeginEnum and EndEnum, so each one
        // attaches to this enum's table.
        L.BeginEnum(typeof(UIInput.Validation));
        // No setter is passed, so Lua gets only a getter for each member name.
        L.RegVar("None", get_None, null);
        L.RegVar("Integer", get_Integer, null);
        L.RegVar("Float", get_Float, null);
        L.RegVar("Alphanumeric", get_Alphanumeric, null);
        L.RegVar("Username", get_Username, null);
        L.RegVar("Name", get_Name, null);
        L.RegVar("Password", get_Password, null);
        L.RegVar("InputLoudSpeaker", get_InputLoudSpeaker, null);
        L.RegVar("InputPhoneNumber", get_InputPhoneNumber, null);
        L.RegVar("InputClubBulletin", get_InputClubBulletin, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
    }

    /// <summary>
    /// The attribute marks the method as a native callback with the LuaCSFunction signature, which
    /// ahead-of-time compiled platforms need before Lua can call into it.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_None(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.None);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Integer(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Integer);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Float(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Float);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Alphanumeric(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Alphanumeric);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Username(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Username);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Name(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Name);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Password(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.Password);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_InputLoudSpeaker(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.InputLoudSpeaker);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_InputPhoneNumber(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.InputPhoneNumber);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_InputClubBulletin(System.IntPtr L)
    {
        LuaInterface.ToLua.Push(L, UIInput.Validation.InputClubBulletin);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int IntToEnum(System.IntPtr L)
    {
        // lua_tonumber reads argument 1 as a double, and a non-numeric argument reads as 0. The
        // int cast truncates toward zero, so 2.7 becomes 2.
        int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
        // The cast does no range check, so an integer with no named member still becomes an enum
        // value carrying that number.
        UIInput.Validation o = (UIInput.Validation)arg0;
        LuaInterface.ToLua.Push(L, o);
        return 1;
    }
}
