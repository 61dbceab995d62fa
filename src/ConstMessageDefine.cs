/// <summary>
/// Message ids sent by number (JsonEvent.SendJsonMsg(int)).
/// </summary>
public static class ConstMessageDefine
{
    public const int MESSAGE_1001 = 1001;
}
