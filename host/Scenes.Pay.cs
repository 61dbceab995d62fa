using UnityEngine;

/// <summary>
/// Pay and the start's extras: the hall's VIP panel buttons carry BuyVIPController_Phone with the
/// VIP pack they sell, the hall has the buy-confirm panel, the login screen's logo carries LogoPic,
/// and the on-screen log prefab holds its "Chat Area" list.
/// </summary>
public static partial class Scenes
{
    static partial void Pay()
    {
        var hall = scenes[Const.SenceName.Hall];
        scenes[Const.SenceName.Hall] = () =>
        {
            hall();
            Make("UI Root/VIPPanel");
            BuyVIPController_Phone vip = Make("UI Root/VIPPanel/Btn_VIPMonth", typeof(BuyVIPController_Phone)).GetComponent<BuyVIPController_Phone>();
            vip.str_VIPId = "101";
            vip.str_VIPPrice = "30";
            Make("UI Root/BuyTipsPanel", typeof(BuyTipsPanel));
        };
        var login = scenes[Const.SenceName.Login];
        scenes[Const.SenceName.Login] = () =>
        {
            login();
            Make("UI Root/ThirdLoginPanel/Logo", typeof(LogoPic)).GetComponent<LogoPic>().logoType = LogoPic.LogoType.type2;
        };
        children["showDebugForWin"] = new[] { "Window/Chat Area=" };
    }
}
