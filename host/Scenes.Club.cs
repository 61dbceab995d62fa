/*
 * Extends the scene table so that 2_Hall and DiceGame, after whatever builder was registered for
 * them before, also get the club's grant, tips and confirm panels, and the hall also gets
 * ClubPanel and the chat panel. Club wraps each earlier builder instead of replacing it, so other
 * registrations for these scenes still run, and first. ChatPanel makes the chat objects under
 * ChatPanel, fills ChatAll's fields by name through ClubInspector, then wires taps through
 * ClubClick, which adds to the UIButton found on each object. ClubGrants is shared by both scenes.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The club (ClubPanel with its grant, tips and confirm panels) and the chat panel (ChatAll with
/// ChatProtocol and its inspector wiring) in the hall; the grant panels in the dice lobby too.
/// </summary>
public static partial class Scenes
{
    static partial void Club()
    {
        // The builders already in the table for these scenes; TryGetValue leaves them null when
        // none was registered, and the wrappers then skip them.
        Action hall, dice;
        scenes.TryGetValue("2_Hall", out hall);
        scenes["2_Hall"] = () =>
        {
            if (hall != null) hall();
            // ClubPanel.ClubUI and ClubPanel.clubPanel are read right after this, so the panel and
            // its script must exist before the lines below run.
            Make("ClubPanel", typeof(ClubPanel));
            ClubGrants();
            // The tabs are one toggle group, the info tab on; the row templates carry their scripts.
            foreach (UIToggle tab in new[] { ClubPanel.ClubUI.Tg_ClubInfo, ClubPanel.ClubUI.Tg_ClubMember, ClubPanel.ClubUI.Tg_ApplicantionInfo }) tab.group = 8;
            ClubPanel.ClubUI.Tg_ClubInfo.value = true;
            ClubPanel.ClubUI.ClubJoinInfo.AddComponent<Btn_ApplicantionInfo>();
            ClubPanel.ClubUI.ClubMemberInfo.transform.Find("Btn_Modify").gameObject.AddComponent<Btn_ClubMemberInfo>();
            ClubPanel.ClubUI.PostionSettingInfo.transform.Find("Tg_PositionSetting").gameObject.AddComponent<Tg_PositionSetting>();
            // The popup's three options, in the order it lists them; ChangeVerifyType runs on each
            // change of the chosen one.
            ClubPanel.ClubUI.UIP_JurisdictionControl.items.AddRange(new[] { "禁止申请", "需要审核", "直接通过" });
            ClubPanel.ClubUI.UIP_JurisdictionControl.onChange.Add(new EventDelegate(ClubPanel.clubPanel.ChangeVerifyType));
            // The member search runs as its fields change.
            ClubPanel.ClubUI.UIP_SearchMemberControl.onChange.Add(new EventDelegate(ClubPanel.clubPanel.SearchMember));
            ClubPanel.ClubUI.Input_ID_Search.onChange.Add(new EventDelegate(ClubPanel.clubPanel.SearchMember));
            ClubPanel.ClubUI.Input_NickName_Search.onChange.Add(new EventDelegate(ClubPanel.clubPanel.SearchMember));
            ChatPanel();
        };
        scenes.TryGetValue("DiceGame", out dice);
        // The dice lobby gets only the grant panels, not the club or the chat.
        scenes["DiceGame"] = () =>
        {
            if (dice != null) dice();
            ClubGrants();
        };
    }

    static void ClubGrants()
    {
        Make("ClubDolePanel", typeof(ClubDolePanel));
        // JurisdictionInfo goes on the object ClubDoleUI exposes, so ClubDolePanel must be made
        // first.
        ClubDolePanel.ClubDoleUI.JurisdictionInfo.AddComponent<JurisdictionInfo>();
        Make("ReceiveClubPanel", typeof(ReceiveClubPanel));
        Make("ReceiveClubNewPanel", typeof(ReceiveClubNewPanel));
        Make("ClubTipsPanel", typeof(ClubTipsPanel));
    }

    /// <summary>
    /// The chat panel: collapsed, it shows only Btn_OpenChat; open, the two channel pages, the
    /// message lists, the input with its quick phrases, and the send button whose label counts down.
    /// </summary>
    static void ChatPanel()
    {
        // ChatAll and ChatProtocol share the ChatPanel object; every path below is made under it,
        // parents before children.
        ChatAll chat = Make("ChatPanel", typeof(ChatAll), typeof(ChatProtocol)).GetComponent<ChatAll>();
        GameObject open = Make("ChatPanel/Btn_OpenChat");
        GameObject cont = Make("ChatPanel/ChatCont");
        GameObject world = Make("ChatPanel/ChatCont/PageWorld"), club = Make("ChatPanel/ChatCont/PageClub");
        GameObject input = Make("ChatPanel/ChatCont/PanelInput"), select = Make("ChatPanel/ChatCont/PanelSelect");
        Make("ChatPanel/ChatCont/PanelInput/SoundRecord");
        Make("ChatPanel/ChatCont/PanelInput/textSend");
        UIInput text = Make("ChatPanel/ChatCont/PanelInput/textSend/InputChar").GetComponent<UIInput>();
        GameObject fast = Make("ChatPanel/ChatCont/PanelInput/textSend/Btn_Send_fast");
        GameObject delete = Make("ChatPanel/ChatCont/PanelInput/textSend/Btn_Send_Delete");
        GameObject send = Make("ChatPanel/ChatCont/PanelInput/textSend/Btn_Send");
        // Each name must match a field ChatAll declares; GetField returns null for a name it
        // lacks, and setting it then throws. The ForCopy values are loaded templates, not scene
        // objects.
        ClubInspector(chat, "SwitchShow", open, "ChatCont", cont, "PageWorld", world, "PageClub", club, "PanelSelect", select, "PanelInput", input,
            "InPutLabel", text.GetComponent<UILabel>(), "InputChar", text,
            "PanelChat1", Make("ChatPanel/ChatCont/PanelChat1"), "PanelChat2", Make("ChatPanel/ChatCont/PanelChat2"),
            "PanelChatChForCopy", Resources.Load("ChatAll/PanelChatCh"), "PanelChatVedioForCopy", Resources.Load("ChatAll/PanelChatVedio"),
            "PanelChatSoudForCopy", Resources.Load("ChatAll/PanelChatSoud"), "GridBack", Make("ChatPanel/ChatCont/GridBack"),
            "ColdLabel", Make("ChatPanel/ChatCont/PanelInput/textSend/Btn_Send/Label").GetComponent<UILabel>(),
            "ColdFont", ((GameObject)Resources.Load("ChatAll/ColdFont")).GetComponent<UIFont>());
        ClubClick(open, () => chat.ChangeShowEditor(open));
        ClubClick(Make("ChatPanel/ChatCont/Btn_CloseChat"), () => chat.ChangeShowEditor(cont));
        ClubClick(world, () => chat.EnterPage(world));
        ClubClick(club, () => chat.EnterPage(club));
        ClubClick(send, chat.sendText);
        ClubClick(fast, chat.ChangeSelectShowHide);
        ClubClick(delete, chat.ClearText);
        // TextChange is handed the quick-phrase and delete buttons on every change of the input's
        // text.
        text.onChange.Add(new EventDelegate(() => chat.TextChange(fast, delete)));
        string[] phrases = { "大家好！", "快来加入我们的公会吧！", "谢谢！" };
        for (int i = 0; i < phrases.Length; i++)
        {
            // phrase is declared inside the loop, so each click closure keeps its own label; with
            // three phrases, Fast1 to Fast3 each send their own text.
            UILabel phrase = Make("ChatPanel/ChatCont/PanelSelect/Fast" + (i + 1)).GetComponent<UILabel>();
            phrase.text = phrases[i];
            ClubClick(phrase.gameObject, () => chat.SendFast(phrase));
        }
    }

    static void ClubClick(GameObject go, EventDelegate.Callback call)
    {
        // Takes the object's UIButton; an object without one leaves GetComponent returning null
        // before onClick is reached.
        go.GetComponent<UIButton>().onClick.Add(new EventDelegate(call));
    }

    /// <summary>
    /// Sets a script's serialized fields, given as name, value pairs.
    /// </summary>
    static void ClubInspector(Component script, params object[] fields)
    {
        // Reads the array as name, value pairs, stepping by two: five pairs means ten entries and
        // five fields set.
        for (int i = 0; i < fields.Length; i += 2)
            script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
    }
}
