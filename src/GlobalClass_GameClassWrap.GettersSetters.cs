/*
 * Exposes fields of GlobalClass.GameClass to Lua as tolua-style callbacks, each taking the raw Lua
 * state pointer and talking to Lua only through its stack. Getters for instance fields read the
 * GameClass from stack slot 1 and push one value. Getters for static fields push the class-level
 * value without reading the stack. Setters read the instance from slot 1 and the new value from
 * slot 2, assign it, hand the instance back to slot 1 and report zero results. Exceptions are
 * caught and turned into Lua errors, and all state lives in GameClass, not here.
 */
using System;
using LuaInterface;

public partial class GlobalClass_GameClassWrap
{
    /// <summary>
    /// The attribute marks the method as a native callback, so ahead-of-time compiled builds keep a
    /// stub that the Lua runtime can call through a plain function pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_int_AddTotalScore(IntPtr L)
    {
        // Declared outside the try so the catch can test it; if it is still null there, the object
        // in slot 1 could not be resolved, and the error reads like a Lua nil-index error instead
        // of a .NET message.
        object obj = null;

        try
        {
            // Slot 1 holds the value Lua indexed, so `obj.int_AddTotalScore` in Lua arrives here
            // with obj in slot 1.
            obj = ToLua.ToObject(L, 1);
            // Casting null to a class gives null without throwing, so a nil receiver fails one
            // line later with a NullReferenceException while obj is still null, which selects the
            // nil message below. A receiver of another type fails here with an
            // InvalidCastException while obj is set, so the exception's own message is used.
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            int ret = self.int_AddTotalScore;
            LuaDLL.lua_pushinteger(L, ret);
            // The return value tells Lua how many results were pushed; 1 means the pushed integer
            // becomes the field's value in Lua.
            return 1;
        }
        catch (Exception e)
        {
            // toluaL_exception raises the error in Lua and its result is returned as the
            // callback's result count.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_AddTotalScore on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Str_PropsGroup(IntPtr L)
    {
        // Static field: nothing is read from the stack, so the getter works the same whether Lua
        // passes an instance, a class table or nothing. ToLua.Push picks its overload from the
        // field's compile-time type.
        ToLua.Push(L, GlobalClass.GameClass.Str_PropsGroup);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Str_ScoreGroup(IntPtr L)
    {
        // Same static pattern as the previous getter; only the source field differs.
        ToLua.Push(L, GlobalClass.GameClass.Str_ScoreGroup);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsId(IntPtr L)
    {
        // Each of these static getters reads the field at call time, so Lua always sees the
        // current value and nothing is cached here.
        ToLua.Push(L, GlobalClass.GameClass.str_PropsId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsPrices(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_PropsPrices);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsVIPPrices(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_PropsVIPPrices);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsType(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_PropsType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsName(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_PropsName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsAmount(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_PropsAmount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreId(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_ScoreId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScorePrices(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_ScorePrices);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreName(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_ScoreName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreType(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_ScoreType);
        return 1;
    }

    /// <summary>
    /// Instance getters follow the integer getter's pattern and differ only in the field read and
    /// the push call matching its type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isUpdatePropsAmount(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isUpdatePropsAmount;
            // A C# bool becomes a Lua boolean, not the number 0 or 1, so Lua code must test it as
            // true or false.
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isUpdatePropsAmount on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isShowPropsTips(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isShowPropsTips;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isShowPropsTips on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_f_LoudSpeakerTime(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            float ret = self.f_LoudSpeakerTime;
            // The float widens to a double on the way to Lua, so a stored 0.1f reaches Lua as
            // 0.100000001490116…, not 0.1; exact equality tests in Lua against 0.1 would fail.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index f_LoudSpeakerTime on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_int_listindex(IntPtr L)
    {
        // Pushed with lua_pushinteger directly, not ToLua.Push, because the value is a plain
        // integer with no conversion needed.
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.int_listindex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_int_Accountindex(IntPtr L)
    {
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.int_Accountindex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_double_PropsPrices(IntPtr L)
    {
        // The double goes to Lua unchanged as a Lua number.
        LuaDLL.lua_pushnumber(L, GlobalClass.GameClass.double_PropsPrices);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_PropsIDindex(IntPtr L)
    {
        // lua_pushstring is called directly here, whereas neighbouring string-named fields go
        // through ToLua.Push; the Lua value each produces follows from the field's declared type,
        // not from its name.
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_PropsIDindex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreIDindex(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_ScoreIDindex);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreIDType(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_ScoreIDType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_ScoreIDprices(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_ScoreIDprices);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_RealMoney(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_RealMoney);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_listData(IntPtr L)
    {
        // str_listData and str_listData2 go through ToLua.Push, so their Lua form depends on the
        // field's declared type; a collection type would not arrive as a plain string.
        ToLua.Push(L, GlobalClass.GameClass.str_listData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_listData2(IntPtr L)
    {
        ToLua.Push(L, GlobalClass.GameClass.str_listData2);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isBuyScore(IntPtr L)
    {
        // Static flag read fresh on each access; writing it from Lua needs a setter, and this
        // getter alone does not allow that.
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isBuyScore);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isBuyVip(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isBuyVip);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_substring(IntPtr L)
    {
        object obj = null;

        try
        {
            // Uses the receiver from slot 1, so unlike the static string getters it fails with the
            // nil message when called without an instance.
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            string ret = self.str_substring;
            // The string read from the field is passed to lua_pushstring unchanged; this getter
            // does no formatting.
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_substring on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isShowPayTip(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isShowPayTip;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            // The nil-value text names the field so that a Lua stack trace shows which access
            // failed.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isShowPayTip on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_Pay_errorCause(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            string ret = self.str_Pay_errorCause;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_Pay_errorCause on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_f_screenScale(IntPtr L)
    {
        // Static float pushed as a Lua number; it widens to a double in the same way as
        // f_LoudSpeakerTime.
        LuaDLL.lua_pushnumber(L, GlobalClass.GameClass.f_screenScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isSendStartLevel1(IntPtr L)
    {
        object obj = null;

        try
        {
            // The three isSendStartLevel getters are independent, and each reads only its own flag
            // on the instance in slot 1.
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isSendStartLevel1;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isSendStartLevel1 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isSendStartLevel2(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isSendStartLevel2;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isSendStartLevel2 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isSendStartLevel3(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isSendStartLevel3;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isSendStartLevel3 on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isSendVIPLoginMessage(IntPtr L)
    {
        // Static, unlike the three isSendStartLevel flags above, so it is shared by all GameClass
        // instances and read without a receiver.
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isSendVIPLoginMessage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isShowRecieveRanklistCount(IntPtr L)
    {
        object obj = null;

        try
        {
            // Instance-level flag, unlike its static neighbours; it needs a valid receiver in slot
            // 1.
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool ret = self.isShowRecieveRanklistCount;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isShowRecieveRanklistCount on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isPlayMyVedio(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isPlayMyVedio);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_MyVedioData(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, GlobalClass.GameClass.str_MyVedioData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_str_Newbie_102Data(IntPtr L)
    {
        // Pushed through ToLua.Push, so its Lua form follows the field's declared type.
        ToLua.Push(L, GlobalClass.GameClass.str_Newbie_102Data);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isOpenExitSurePanel(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isOpenExitSurePanel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isexperience(IntPtr L)
    {
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.isexperience);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LineMax(IntPtr L)
    {
        // LineMax, PointMax and the Experience values below are static integers pushed with
        // lua_pushinteger; Lua reads them without an instance.
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.LineMax);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PointMax(IntPtr L)
    {
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.PointMax);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExperienceTimeMax(IntPtr L)
    {
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.ExperienceTimeMax);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExperienceTimeVipMax(IntPtr L)
    {
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.ExperienceTimeVipMax);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExperienceTimeCur(IntPtr L)
    {
        // ExperienceTimeCur is read on every access, so repeated Lua reads can differ if C# code
        // changes it between them.
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.ExperienceTimeCur);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExperienceInitPoint(IntPtr L)
    {
        LuaDLL.lua_pushinteger(L, GlobalClass.GameClass.ExperienceInitPoint);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_bStateBSFB(IntPtr L)
    {
        // bStateBSFB is used as named; its value is pushed as a Lua boolean.
        LuaDLL.lua_pushboolean(L, GlobalClass.GameClass.bStateBSFB);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isLoudSpeaker(IntPtr L)
    {
        object obj = null;

        try
        {
            // Setters take the receiver from slot 1 and the assigned value from slot 2, matching
            // Lua's `obj.field = value` order.
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // The check requires slot 2 to be a boolean, so assigning a number or string from Lua
            // gives an error instead of a silent conversion.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            self.isLoudSpeaker = arg0;
            // SetBack stores self back into slot 1. If GameClass were a value type, the cast above
            // would have unboxed a copy, and without this step the assignment would be lost to
            // Lua.
            ToLua.SetBack(L, 1, self);
            // Zero results: an assignment yields nothing to Lua.
            return 0;
        }
        catch (Exception e)
        {
            // Same error rule as the getters: a nil receiver gets the field-specific text, any
            // other failure its exception message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isLoudSpeaker on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_LoudSpeaker(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // CheckString rejects values in slot 2 that it cannot read as a string before the
            // field is touched, so a failed check leaves the old value in place.
            string arg0 = ToLua.CheckString(L, 2);
            self.str_LoudSpeaker = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_LoudSpeaker on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_int_LoudSpeakerTime(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // The Lua number is read as a double and cast to int, which truncates toward zero: 2.9
            // becomes 2 and -2.9 becomes -2. No range check is made here.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            self.int_LoudSpeakerTime = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_LoudSpeakerTime on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_int_LoudSpeaker_x(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // Same truncating conversion as int_LoudSpeakerTime; a position given as 10.7 in Lua
            // is stored as 10.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            self.int_LoudSpeaker_x = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index int_LoudSpeaker_x on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_LoudSpeaker_Color(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // The colour is stored as the string Lua gave; this setter does not parse or validate
            // it.
            string arg0 = ToLua.CheckString(L, 2);
            self.str_LoudSpeaker_Color = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_LoudSpeaker_Color on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_LoudSpeaker_type(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // Stored as the raw string; any meaning of its content is up to the code that reads
            // str_LoudSpeaker_type.
            string arg0 = ToLua.CheckString(L, 2);
            self.str_LoudSpeaker_type = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_LoudSpeaker_type on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_LoudSpeaker_VIPorNO(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // Plain string assignment; the field is a string, so the Lua value is not read as a
            // boolean.
            string arg0 = ToLua.CheckString(L, 2);
            self.str_LoudSpeaker_VIPorNO = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_LoudSpeaker_VIPorNO on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_str_LoudSpeaker_userName(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // The value is stored exactly as Lua passed it, with no trimming or length limit
            // applied here.
            string arg0 = ToLua.CheckString(L, 2);
            self.str_LoudSpeaker_userName = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index str_LoudSpeaker_userName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isOpenWinLoudSpeaker(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // Boolean setter, following the isLoudSpeaker pattern: strict type check, assign,
            // write back.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            self.isOpenWinLoudSpeaker = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isOpenWinLoudSpeaker on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_turnDesData(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // CheckObjectArray reads slot 2 as an array whose elements are PStruct[][], giving the
            // three-level jagged array the field expects; the whole field is replaced, not merged.
            PStruct[][][] arg0 = ToLua.CheckObjectArray<PStruct[][]>(L, 2);
            self.turnDesData = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index turnDesData on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_gameInput(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // CheckObject checks that slot 2 holds a UnityEngine.KeyCode and returns it boxed; the
            // cast unboxes it to the enum value stored in the field.
            UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)ToLua.CheckObject(L, 2, typeof(UnityEngine.KeyCode));
            self.gameInput = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index gameInput on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_configInput(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // Same KeyCode conversion as gameInput, but into configInput; the two fields are set
            // independently.
            UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)ToLua.CheckObject(L, 2, typeof(UnityEngine.KeyCode));
            self.configInput = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index configInput on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isnewRound(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            // isnewRound, isnewGroup, isjudgeStop and isFirstRound are each set by their own
            // callback. No setter here changes another flag, so Lua must set related flags one by
            // one.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            self.isnewRound = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isnewRound on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isnewGroup(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            self.isnewGroup = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isnewGroup on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isjudgeStop(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // Only isjudgeStop is assigned; other round flags keep their values.
            self.isjudgeStop = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isjudgeStop on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isFirstRound(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // isFirstRound is set to whatever boolean Lua passes; nothing here resets it after the
            // first round.
            self.isFirstRound = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isFirstRound on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isupdateScore(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // The flag is only stored here; acting on isupdateScore is left to the code that reads
            // it.
            self.isupdateScore = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isupdateScore on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isshowTip(IntPtr L)
    {
        object obj = null;

        try
        {
            obj = ToLua.ToObject(L, 1);
            GlobalClass.GameClass self = (GlobalClass.GameClass)obj;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            // Last setter in the class; like the rest, it returns 0 after writing self back to
            // slot 1.
            self.isshowTip = arg0;
            ToLua.SetBack(L, 1, self);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index isshowTip on a nil value" : e.Message);
        }
    }
}
