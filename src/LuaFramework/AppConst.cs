namespace LuaFramework
{
    /// <summary>
    /// Build switches of the framework.
    /// </summary>
    public static class AppConst
    {
        /// <summary>
        /// Read config files straight from the content path.
        /// </summary>
        public const bool DebugMode = false;

        /// <summary>
        /// Resources are updated from the server before the game starts.
        /// </summary>
        public const bool UpdateMode = false;
    }
}
