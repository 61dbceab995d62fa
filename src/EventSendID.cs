/// <summary>
/// Ids of the messages sent to the game server (replies come back under the same id), and of
/// local events handed round through EventMgr.
/// </summary>
public enum EventSendID
{
    PhoneRegisted = 60,
    PhoneGetcheckCode = 61,
    LoginByAccount = 90,
    asset_pwdSet = 1023,
    asset_pwdEnable = 1024,
    asset_pwdReset = 1025,
    asset_getBack = 1026,
    getcheckCode = 1027,
    asset_checkCodeAndPlay = 1028,
    GetName = 1032,
    ModyfyName = 1033,
    NickCost = 1034,
    Event_NameClick = 1035,
    Event_NewNameClick = 1036,
    PhoneLogin = 6100,
    PhoneFindPSWGetRet = 6101,
    PhoneFindPSW = 6102,
}
