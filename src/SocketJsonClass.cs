public static class SocketJsonClass
{
    /// <summary>
    /// Ids of the hall's messages to the game server.
    /// </summary>
    public enum EventCommand
    {
        registerHallAndGameAnonymous = 62,
        getUserInfo = 113,
        bindingWantPhoneCode = 191,
        bindingPhoneCheckCode = 192,
        unbindingWantPhoneCode = 193,
        unbindingCheckCode = 194,
    }
}
