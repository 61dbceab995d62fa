/// <summary>
/// Guild message ids by name, for what is sent to the server and what comes back from it.
/// </summary>
public static class ConstDefineEvt
{
    public static class sendToServerMainId
    {
        public enum GuildSent
        {
            GetMembers = 1001,
            getMemberList = 1001,
            ModifyDoleTimes = 1017,
        }
    }

    public static class recvFromServerMainId
    {
        public enum GuildSent
        {
            donateCharity = 1011,
            getCharity = 1012,
            ModifyDoleTimes = 1017,
        }
    }
}
