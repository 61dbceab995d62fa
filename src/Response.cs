using SocketClass;

/// <summary>
/// Hands each reply, from the socket or made locally, to the EventMgr listeners registered under
/// its MainID, and to the scene controllers and panels that take replies in a method of their own.
/// </summary>
public static class Response
{
    /// <summary>
    /// The login scene's replies: every login (account, phone, registration) comes back in the
    /// shape Login_60_CB reads, the SMS codes in RegCaptchaCall's, the new password in MSG_6102_CB's.
    /// </summary>
    private static void Login(PhoneLoginPanel panel, MessageStruct msg)
    {
        switch ((EventSendID)msg.MainID)
        {
            case EventSendID.LoginByAccount:
            case EventSendID.PhoneRegisted:
            case EventSendID.PhoneLogin:
                panel.Login_60_CB(ComClass.ByteToString(msg.Data));
                break;
            case EventSendID.PhoneGetcheckCode:
            case EventSendID.PhoneFindPSWGetRet:
                panel.RegCaptchaCall(ComClass.ByteToString(msg.Data));
                break;
            case EventSendID.PhoneFindPSW:
                panel.MSG_6102_CB(ComClass.ByteToString(msg.Data));
                break;
        }
    }

    public static void OnExtensionResponse(MessageStruct msg)
    {
        Singleton<EventMgr>.Instance.SendEvent(msg.MainID.ToString(), msg);
        if (ClubPanel.clubPanel && (msg.MainID > 1000 && msg.MainID < 1019 || msg.MainID == 1031)) ClubPanel.clubPanel.OnExtensionResponse(msg);
        if ((msg.MainID >= 5000 && msg.MainID < 5300 || msg.MainID == 151) && UnityEngine.Object.FindObjectOfType(typeof(ChatProtocol)) is ChatProtocol chat) chat.OnBack(msg.MainID, ComClass.ByteToString(msg.Data));
        if (PhoneLoginPanel.instance) Login(PhoneLoginPanel.instance, msg);
        if (StoneController_Phone.stonecontroller) StoneController_Phone.stonecontroller.OnExtensionResponse(msg);
        if (FivePanelController_Phone.fivepanelcontroller) FivePanelController_Phone.fivepanelcontroller.OnExtensionResponse(msg);
        if (GamePanelController_Phone.gamepanelcontroller) GamePanelController_Phone.gamepanelcontroller.OnExtensionResponse(msg);
        if (SearchPanelController_Phone.searchpanelcontroller) SearchPanelController_Phone.searchpanelcontroller.OnExtensionResponse(msg);
        if (VedioPanel.vedioPanel) VedioPanel.vedioPanel.OnExtensionResponse(msg);
        if (msg.MainID == 6502 || msg.MainID == 6002 || msg.MainID == 2305) sGame.OnExtensionResponse(msg);
        if (HallPanelController_Phone.hallpanelcontroller) HallPanelController_Phone.hallpanelcontroller.OnExtensionResponse(msg);
        if (BindingPanel.bindingPanel && msg.MainID >= 191 && msg.MainID <= 195) BindingPanel.bindingPanel.OnExtensionResponse(msg);
        if (msg.MainID == 1028 && GameProtectPanel.BindingUI.Go_GameProtectPanel) GameProtectPanel.BindingUI.Go_GameProtectPanel.GetComponent<GameProtectPanel>().MSGSCB(ComClass.ByteToString(msg.Data));
    }
}
