/// <summary>
/// Settings the game server's messages depend on, such as the AnySDK channel of this build.
/// </summary>
public class ServerMsg
{
    public static ServerMsg serverMsg = new ServerMsg();

    /// <summary>
    /// The AnySDK channel (0 none, 1 JuHe, 2 UCgame).
    /// </summary>
    public int sdkType;

    public void SetSDKType(int type)
    {
        sdkType = type;
    }
}
