/*
 * Lets Lua scripts write each field and static property of GameClass. An instance setter reads the
 * boxed struct at stack index 1 and unboxes it into a local copy. It then checks the value at
 * index 2, assigns it, and calls ToLua.SetBack so the Lua-side object holds the changed copy.
 * Without that last step the assignment would be lost along with the local. A static setter never
 * reads index 1 and writes the shared member directly. Every setter returns 0 results, and any
 * exception becomes a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class GlobalClass_GameClassWrap
{
    /// <summary>
    /// This attribute marks the static method as a callback that native Lua code may invoke.
    /// Ahead-of-time compiled platforms need it for methods handed to native code as delegates.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isSlot(IntPtr L)
    {
        // This is declared before the try so the catch can tell whether the target object had been
        // read when the failure happened.
        object o = null;
        try
        {
            // Index 1 holds the object being indexed, which is the boxed struct. Index 2 holds the
            // new value.
            o = ToLua.ToObject(L, 1);
            // Unboxing yields a separate copy of the struct. If o is null, this cast throws and
            // the catch reports a nil index. If o holds a different type, the cast's
            // InvalidCastException message is reported instead.
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            // A non-boolean or missing argument fails here, before any field is assigned, so the
            // Lua-side object keeps its old state.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isSlot = arg0;
            // Stores the modified copy back into the Lua object at index 1. Without this, setting
            // isSlot would have no visible effect.
            ToLua.SetBack(L, 1, obj);
            // Zero tells Lua that the setter pushes no return values.
            return 0;
        }
        catch (Exception e)
        {
            // A null o means the target itself was nil, so a Lua-style message naming the field
            // replaces the exception text. Any other failure keeps the exception's own message.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isSlot on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Uses the same unbox, check, assign and write-back steps as set_isSlot, applied to isSaved.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isSaved(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // Only isSaved changes on the copy. Every other field goes back exactly as it was
            // read.
            obj.isSaved = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isSaved on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Follows the same instance pattern for isAutoPay. Calling it with only the target and no
    /// value fails in the boolean check at index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isAutoPay(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isAutoPay = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isAutoPay on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// This setter targets a static field. Index 1 is never read, so it works whatever table Lua
    /// indexed, and only the boolean at index 2 matters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_bsfbIsAutoPlay(IntPtr L)
    {
        try
        {
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // The static field is shared by all copies of GameClass, so no SetBack call is needed.
            GlobalClass.GameClass.bsfbIsAutoPlay = arg0;
            return 0;
        }
        catch (Exception e)
        {
            // Passes null for the message, unlike the instance setters, because there is no target
            // object that could be reported as nil.
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// An instance setter for isremoveBallanceObj using the same read, unbox, assign and SetBack
    /// order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isremoveBallanceObj(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isremoveBallanceObj = arg0;
            // If this call is left out, the Lua-side struct keeps its previous isremoveBallanceObj
            // value even though the method returns normally.
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isremoveBallanceObj on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter for isenterDragon. If the target is nil, the catch names isenterDragon in
    /// its message.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isenterDragon(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isenterDragon = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isenterDragon on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// A static setter like set_bsfbIsAutoPlay. It writes the shared isquitAtOnce flag without
    /// touching any struct instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isquitAtOnce(IntPtr L)
    {
        try
        {
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            GlobalClass.GameClass.isquitAtOnce = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// An instance setter for isMakeSure following the set_isSlot pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isMakeSure(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // The assignment changes only the local copy until SetBack on the next line runs.
            obj.isMakeSure = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isMakeSure on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// The first of five setters for isInput0 through isInput4. Each changes only its own flag on
    /// the copy, then writes the copy back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isInput0(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isInput0 = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInput0 on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Writes isInput1. The other four input flags on the copy are passed back unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isInput1(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isInput1 = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInput1 on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Writes isInput2 in the same way as the other input-flag setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isInput2(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isInput2 = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInput2 on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Writes isInput3 in the same way as the other input-flag setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isInput3(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isInput3 = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInput3 on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Writes isInput4, the last of the five input-flag setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isInput4(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isInput4 = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInput4 on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter for isConfigListen. A non-boolean value at index 2 fails before the copy
    /// is modified.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isConfigListen(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isConfigListen = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isConfigListen on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter for isenoughfunds using the same unbox and write-back steps.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isenoughfunds(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isenoughfunds = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isenoughfunds on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter for isShowTaskTipPanel using the same unbox and write-back steps.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isShowTaskTipPanel(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isShowTaskTipPanel = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isShowTaskTipPanel on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter for isPlayVedio using the same unbox and write-back steps.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isPlayVedio(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.isPlayVedio = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isPlayVedio on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// An instance setter whose value is an array instead of a scalar. The array reference is
    /// stored in the copy, then written back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_f_brickBeforeVedio(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            // Reads the Lua value at index 2 as a float[]. obj then holds that array reference,
            // and SetBack stores it in the Lua object's struct.
            float[] arg0 = ToLua.CheckNumberArray<float>(L, 2);
            obj.f_brickBeforeVedio = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index f_brickBeforeVedio on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// A static string setter. CheckString reads index 2, and a non-string argument fails before
    /// the field changes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_Game_DataBy102Value(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            // Replaces the shared value, including its initial empty string, for every reader of
            // GameClass.
            GlobalClass.GameClass.str_Game_DataBy102Value = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static string setter for str_Game_DataBy102Key, with the same checks as the value setter
    /// above.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_Game_DataBy102Key(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_Game_DataBy102Key = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Assigns the static auto-property str_Game_VedioKey, which stays null until this or other
    /// code sets it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_Game_VedioKey(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_Game_VedioKey = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Assigns the static auto-property str_Game_VedioID from a checked string at index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_Game_VedioID(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_Game_VedioID = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Assigns the static auto-property str_Game_UpDataBy102 from a checked string at index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_Game_UpDataBy102(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_Game_UpDataBy102 = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static bool property setter. Index 1 is ignored, as in every static setter here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isShowPlay(IntPtr L)
    {
        try
        {
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            GlobalClass.GameClass.isShowPlay = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static setter for a string array. CheckStringArray converts the Lua value at index 2
    /// before assignment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioInfo_Group(IntPtr L)
    {
        try
        {
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            // Replaces the whole static array rather than changing individual elements.
            GlobalClass.GameClass.str_VedioInfo_Group = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Replaces str_VedioID_Group with the checked string array from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioID_Group(IntPtr L)
    {
        try
        {
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            GlobalClass.GameClass.str_VedioID_Group = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Replaces str_VedioNickName_Group with the checked string array from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioNickName_Group(IntPtr L)
    {
        try
        {
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            GlobalClass.GameClass.str_VedioNickName_Group = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Replaces str_VedioTitle_Group with the checked string array from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioTitle_Group(IntPtr L)
    {
        try
        {
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            GlobalClass.GameClass.str_VedioTitle_Group = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// Replaces str_VedioPlayTimes_Group with the checked string array from index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioPlayTimes_Group(IntPtr L)
    {
        try
        {
            string[] arg0 = ToLua.CheckStringArray(L, 2);
            GlobalClass.GameClass.str_VedioPlayTimes_Group = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static string setter for str_PublicVedioDataBy102.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_PublicVedioDataBy102(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_PublicVedioDataBy102 = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static bool setter for isPlayPublicVedio. A non-boolean argument raises through the catch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isPlayPublicVedio(IntPtr L)
    {
        try
        {
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            GlobalClass.GameClass.isPlayPublicVedio = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static string setter for str_VedioComment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioComment(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_VedioComment = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// A static string setter for str_VedioReturn.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_str_VedioReturn(IntPtr L)
    {
        try
        {
            string arg0 = ToLua.CheckString(L, 2);
            GlobalClass.GameClass.str_VedioReturn = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// The only integer setter in this group. It reads a Lua number and converts it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_int_VIPVedioIndex(IntPtr L)
    {
        try
        {
            // luaL_checknumber returns a double, and the cast truncates toward zero. For example,
            // 2.9 becomes 2 and -2.9 becomes -2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            GlobalClass.GameClass.int_VIPVedioIndex = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    /// <summary>
    /// An instance setter for a GameObject reference. It uses the same unbox and write-back steps,
    /// with a Unity object check on the value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel1_White(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            // Checks that index 2 holds a GameObject, then casts the result. The struct copy then
            // stores that reference.
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel1_White = arg0;
            // Writes back the copy that now holds the new reference. The GameObject itself is
            // shared, not duplicated.
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel1_White on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel1_Green through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel1_Green(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel1_Green = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel1_Green on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel1_Black through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel1_Black(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel1_Black = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel1_Black on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel1_Agate through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel1_Agate(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel1_Agate = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel1_Agate on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel1_Amber, the last of the jewel1 references.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel1_Amber(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel1_Amber = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel1_Amber on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel2_emerald, the first of the jewel2 references, using the same pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel2_emerald(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel2_emerald = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel2_emerald on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel2_CatEye through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel2_CatEye(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel2_CatEye = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel2_CatEye on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel2_Amethyst through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel2_Amethyst(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel2_Amethyst = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel2_Amethyst on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel2_Jade through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel2_Jade(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel2_Jade = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel2_Jade on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel2_Pearl, the last of the jewel2 references.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel2_Pearl(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel2_Pearl = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel2_Pearl on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel3_Ruby, the first of the jewel3 references.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel3_Ruby(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel3_Ruby = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel3_Ruby on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel3_Green. It is a separate field from Go_jewel1_Green, even though the names
    /// share the colour.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel3_Green(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel3_Green = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel3_Green on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel3_Topaz through the same GameObject check and write-back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel3_Topaz(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel3_Topaz = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel3_Topaz on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Sets Go_jewel3_Sapphire, the last setter. A nil target is reported with this field's name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Go_jewel3_Sapphire(IntPtr L)
    {
        object o = null;
        try
        {
            o = ToLua.ToObject(L, 1);
            GlobalClass.GameClass obj = (GlobalClass.GameClass)o;
            GameObject arg0 = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
            obj.Go_jewel3_Sapphire = arg0;
            ToLua.SetBack(L, 1, obj);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Go_jewel3_Sapphire on a nil value" : e.Message);
        }
    }
}
