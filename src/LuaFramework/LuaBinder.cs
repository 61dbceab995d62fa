// Registers the game's tolua bindings (the *Wrap.cs classes) into a Lua state.
namespace LuaFramework
{
    public static class LuaBinder
    {
        public static void Bind(LuaInterface.LuaState L)
        {
            LuaFramework_GameManagerWrap.Register(L);
            GlobalClass_GameClassWrap.Register(L);
            PluginsSDK_PluginsEventWrap.Register(L);
            UIInput_ValidationWrap.Register(L);
            UIWidgetContainerWrap.Register(L);
        }
    }
}
