/*
 * Drives the hall screen. Awake binds the panels and labels and wires each button; Start hides the
 * pop-ups, paints the cached player data from GlobalClass and requests user info, club data and
 * VIP state. Replies come into OnExtensionResponse, which writes the '%'-separated payloads into
 * GlobalClass and redraws labels or lists; the JSON 109 reply continues the start-game exchange.
 * State is shared through the static instance, the static tip panel, the bulletin cache, and
 * GlobalClass flags that Update polls each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Client.UIScript;
using DiceGame;

/// <summary>
/// The hall scene's (2_Hall) controller on UI Root: shows the player from GlobalClass.UserInfo and
/// takes each hall button where it leads.
/// </summary>
public class HallPanelController_Phone : MonoBehaviour
{
    /// <summary>
    /// Points at the live hall controller from Awake until its OnDestroy.
    /// </summary>
    public static HallPanelController_Phone hallpanelcontroller;
    /// <summary>
    /// Static, so these references outlive the instance; Awake rebinds them each time a hall loads.
    /// </summary>
    public static UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
    /// <summary>
    /// Bulletin texts by bulletin id, kept from the 179 replies so a second click shows them at once.
    /// </summary>
    public static Dictionary<string, string> LabelBulletinDictionary = new Dictionary<string, string>();

    public UIElement_Phone.HallElement HallUI = new UIElement_Phone.HallElement();
    public UIElement_Phone.TaskElement TaskUI = new UIElement_Phone.TaskElement();

    void Awake()
    {
        hallpanelcontroller = this;
        GameObject hallPanel = transform.Find("HallPanel").gameObject;
        // Goes through object so that, if HallElement is a value type, the reflection writes land
        // on one boxed copy, which is then copied back into HallUI.
        object hall = HallUI;
        hallPanel.AssignAssetsInChildren(hall);
        HallUI = (UIElement_Phone.HallElement)hall;
        // Set by hand: the panel itself and a sibling of it are not children that the name binding
        // under hallPanel can reach.
        HallUI.Go_HallPanel = hallPanel;
        HallUI.SecurityCenterPanel = transform.Find("SecurityCenterPanel").gameObject;

        TipsUI.TipsPanel = transform.Find("TipsPanel").gameObject;
        TipsUI.Label_Tips = TipsUI.TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        TipsUI.Btn_TipsSure = TipsUI.TipsPanel.transform.Find("Btn_TipsSure").gameObject;
        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = go => TipsUI.TipsPanel.SetActive(false);

        TaskUI.Go_SignInPanel = transform.Find("SignInPanel").gameObject;
        TaskUI.Label_SignInInfo = TaskUI.Go_SignInPanel.transform.Find("Label_SignInInfo").GetComponent<UILabel>();
        TaskUI.Btn_CloseSignIn = TaskUI.Go_SignInPanel.transform.Find("Btn_CloseSignIn").gameObject;
        UIEventListener.Get(TaskUI.Btn_CloseSignIn).onClick = go => TaskUI.Go_SignInPanel.SetActive(false);
        TaskUI.Go_Activity_Bulletin_Panel = transform.Find("Activity_Bulletin_Panel").gameObject;
        TaskUI.Go_ActivityPanel = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("ActivityPanel").gameObject;
        TaskUI.Go_BulletinPanel = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("BulletinPanel").gameObject;
        TaskUI.Go_Bulletin_Info = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("Bulletin_Info").gameObject;
        TaskUI.Label_Go_BulletinInfo = TaskUI.Go_Bulletin_Info.transform.Find("Label_Go_BulletinInfo").GetComponent<UILabel>();
        TaskUI.Btn_CloseBulletin = TaskUI.Go_Bulletin_Info.transform.Find("Btn_CloseBulletin").gameObject;
        TaskUI.Btn_CloseActivityPanel = TaskUI.Go_Activity_Bulletin_Panel.transform.Find("Btn_CloseActivityPanel").gameObject;
        UIEventListener.Get(TaskUI.Btn_CloseBulletin).onClick = go => TaskUI.Go_Bulletin_Info.SetActive(false);
        UIEventListener.Get(TaskUI.Btn_CloseActivityPanel).onClick = go => TaskUI.Go_Activity_Bulletin_Panel.SetActive(false);

        UIEventListener.Get(HallUI.Btn_Start).onClick = OnBtn_StartClick;
        UIEventListener.Get(HallUI.Btn_Stone).onClick = go => Application.LoadLevel("5_Stone");
        UIEventListener.Get(HallUI.Btn_Five).onClick = go => Application.LoadLevel("6_WXHH");
        UIEventListener.Get(HallUI.Btn_Dice).onClick = go => Application.LoadLevel("DiceGame");
        UIEventListener.Get(HallUI.Btn_Club).onClick = go => JsonEvent.SendJsonMsg(1001);
        UIEventListener.Get(HallUI.Btn_Mall).onClick = OnBtn_ShopClick;
        UIEventListener.Get(HallUI.Btn_VIPHall).onClick = OnBtn_ShopClick;
        UIEventListener.Get(HallUI.AddMoney).onClick = OnBtn_ShopClick;
        UIEventListener.Get(HallUI.Btn_Binding).onClick = OnBtn_BindingClick;
        UIEventListener.Get(HallUI.Btn_Setting).onClick = go => HallUI.SecurityCenterPanel.SetActive(true);
        UIEventListener.Get(HallUI.Btn_Signin).onClick = go => openSignInPanel();
        UIEventListener.Get(HallUI.Btn_Activity_Bulletin).onClick = OnBtn_Activity_BulletinClick;
        UIEventListener.Get(HallUI.Btn_ExitHall).onClick = OnBtn_ExitHallClick;
        // Btn_ChangeNick must be a direct child of the hall panel, as Transform.Find is not
        // recursive; the click goes through EventMgr under the id as text, "1035".
        UIEventListener.Get(HallUI.Go_HallPanel.transform.Find("Btn_ChangeNick").gameObject).onClick =
            go => Singleton<EventMgr>.Instance.SendEvent(((int)EventSendID.Event_NameClick).ToString());
    }

    void Start()
    {
        // Start runs after Awake, so all five references are bound here; each pop-up begins
        // hidden.
        foreach (GameObject panel in new[] { TipsUI.TipsPanel, TaskUI.Go_SignInPanel, TaskUI.Go_Activity_Bulletin_Panel, TaskUI.Go_Bulletin_Info, HallUI.SecurityCenterPanel })
        {
            panel.SetActive(false);
        }
        // Paints the cached values first; the requests that follow refresh them when their replies
        // arrive.
        ShowUserInfo();
        JsonEvent.SendJsonMsg(SocketJsonClass.EventCommand.getUserInfo);
        JsonEvent.SendJsonMsg(1001);
        JsonEvent.SendJsonMsg(158);
        if (GlobalClass.HallClass.need_Modify_NickName)
        {
            Singleton<EventMgr>.Instance.SendEvent(((int)EventSendID.Event_NewNameClick).ToString());
        }
    }

    void OnDestroy()
    {
        // Clears the static only if it still points here, so an instance whose Awake ran later is
        // kept.
        if (hallpanelcontroller == this) hallpanelcontroller = null;
        UIMgr.GetInstance().DestroyAllWindow();
    }

    void Update()
    {
        // The flag is reset before showing, so each raising of it shows one bulletin; the id must
        // already be in LabelBulletinDictionary.
        if (GlobalClass.TaskClass.isShowBulletinInfo)
        {
            GlobalClass.TaskClass.isShowBulletinInfo = false;
            ShowBulletin(GlobalClass.TaskClass.str_InputBulletinID);
        }
    }

    /// <summary>
    /// The player's labels from GlobalClass.UserInfo; the level bar is the share of this level's
    /// experience that is done.
    /// </summary>
    public void ShowUserInfo()
    {
        HallUI.Label_Nickname.text = GlobalClass.UserInfo.str_UserNickname;
        HallUI.Label_Point.text = GlobalClass.UserInfo.str_Hall_totalScore;
        HallUI.Label_Gold.text = GlobalClass.UserInfo.str_Hall_totalGold;
        HallUI.Label_Domaind.text = GlobalClass.UserInfo.str_Hall_totalDiamond;
        HallUI.Label_UserID.text = GlobalClass.UserInfo.str_UserID;
        HallUI.Label_UserLevel.text = GlobalClass.UserInfo.str_UserLevel;
        float exp, last, next;
        if (float.TryParse(GlobalClass.UserInfo.str_MyUserExp, out exp) && float.TryParse(GlobalClass.UserInfo.str_LastLevelExp, out last)
            && float.TryParse(GlobalClass.UserInfo.str_NextLevelExp, out next) && next > last)
        {
            // Example: exp 150, last 100, next 300 gives (150-100)/(300-100) = 0.25. If any text
            // fails to parse or next is not above last, the bar keeps its old value.
            HallUI.Pro_LevelExp.value = (exp - last) / (next - last);
        }
        // The binding mark shows while the stored phone value is "0", null or empty.
        HallUI.Go_Sprite_Binding.SetActive(GlobalClass.HallClass.str_BindingPhone == "0" || string.IsNullOrEmpty(GlobalClass.HallClass.str_BindingPhone));
        // Shows when either flag is set, so a pending forced rename keeps the button visible.
        HallUI.Go_HallPanel.transform.Find("Btn_ChangeNick").gameObject.SetActive(GlobalClass.HallClass.isShowNick || GlobalClass.HallClass.need_Modify_NickName);
    }

    public void openSignInPanel()
    {
        GlobalClass.HallClass.isOpenSignInPanel = false;
        TaskUI.Label_SignInInfo.text = GlobalClass.UserInfo.str_Hall_SignInDays;
        TaskUI.Go_SignInPanel.SetActive(true);
    }

    public void ShowTip(string text)
    {
        TipsUI.Label_Tips.text = text;
        TipsUI.Btn_TipsSure.SetActive(true);
        TipsUI.TipsPanel.SetActive(true);
    }

    void OnBtn_StartClick(GameObject go)
    {
        GlobalClass.GameClass.isexperience = false;
        // Leaves experience mode and sends request 109 with the user id and the MD5 of a fixed
        // string; play only goes on when the 109 reply has ret "1".
        JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt("YOUR_PARAM_KEY"), 109);
    }

    /// <summary>
    /// The C# hall opens the C# shop (the Lua hall has its own): on the VIP tab from the VIP button,
    /// else on the points tab; its packs pay through PayChoicePanel.
    /// </summary>
    void OnBtn_ShopClick(GameObject go)
    {
        // Reuses the current UIMgr window if there is one, otherwise opens a Win_Common window to
        // host the shop panel.
        UIBaseWindow window = UIMgr.GetInstance().GetCurrentWindow() ?? UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
        Panel_PropShop shop = window.GetUIPanel<Panel_PropShop>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
        shop.Show();
        // Compared by reference, so only the VIP hall button switches tabs; the mall and add-money
        // buttons keep the points tab.
        if (go == HallUI.Btn_VIPHall)
        {
            shop.Toggle_GameVIP_Handler();
        }
    }

    void OnBtn_BindingClick(GameObject go)
    {
        // Relies on BindingPanel's static instance being set; its info is refreshed after it is
        // shown.
        BindingPanel.bindingPanel.BindingUI.Go_BindingPanel.SetActive(true);
        BindingPanel.bindingPanel.UpdateInfo();
    }

    void OnBtn_Activity_BulletinClick(GameObject go)
    {
        TaskUI.Go_Activity_Bulletin_Panel.SetActive(true);
        // Asks for the activity list (176) and the bulletin list (178); their replies rebuild both
        // lists in OnExtensionResponse.
        JsonEvent.SendJsonMsg(176);
        JsonEvent.SendJsonMsg(178);
    }

    void OnBtn_ExitHallClick(GameObject go)
    {
        Application.LoadLevel("1_Login");
    }

    void ShowBulletin(string id)
    {
        // Throws KeyNotFoundException when no 179 reply has stored this id.
        TaskUI.Label_Go_BulletinInfo.text = LabelBulletinDictionary[id];
        TaskUI.Go_Bulletin_Info.SetActive(true);
    }

    /// <summary>
    /// Removes a list's rows: all but its first child, which stays hidden as the row to clone.
    /// </summary>
    static void ClearList(GameObject list)
    {
        // The first child is the template and must exist; it is hidden so that only clones show.
        list.transform.GetChild(0).gameObject.SetActive(false);
        // Walks backwards down to index 1, because DestroyImmediate removes a child at once and
        // would shift the indexes still to visit.
        for (int i = list.transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(list.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// A list item: a new clone of the list's first child, so its Btn_Activity_Bulletin.Start sees
    /// the item's fields.
    /// </summary>
    static Btn_Activity_Bulletin ListItem(GameObject list, string name)
    {
        Transform item = ((GameObject)Instantiate(list.transform.GetChild(0).gameObject)).transform;
        item.parent = list.transform;
        item.gameObject.SetActive(true);
        // Null if the clone has no descendant with that name carrying the component.
        return GameUtility.UItool.FindDeepChild<Btn_Activity_Bulletin>(item, name);
    }

    /// <summary>
    /// The hall's replies: '%'-separated text whose fields from index 2 on are the payload, or JSON
    /// for 109.
    /// </summary>
    public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
    {
        string data = ComClass.ByteToString(dataObj.Data);
        if (dataObj.MainID == 109)
        {
            JsonData jd = JsonMapper.ToObject(data);
            if (jd["ret"].ToString() == "1")
            {
                // The key text joins the user id times 178, the reply's info and a fixed suffix:
                // user id 10 with info "ab" gives "1780ab9700". int.Parse throws if the id text is
                // not a number.
                string key = (89 * 2 * int.Parse(GlobalClass.UserInfo.str_UserID)).ToString() + jd["info"].ToString() + "9700";
                // Sends the key's MD5 as request 100, whose reply (case 100 below) loads 3_BSFB.
                JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(key), "0", 100);
            }
            return;
        }
        // Every other reply is '%'-separated text; one without any '%' is ignored.
        if (!data.Contains("%")) return;
        // RemoveEmptyEntries drops empty fields, so "a%b%%c" gives three entries, and an empty
        // field shifts all later indexes down.
        string[] list = data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
        switch (dataObj.MainID)
        {
            case 100:
                GlobalClass.UserInfo.str_Game_lastTotalScore = list[2];
                GlobalClass.UserInfo.str_Game_lastTodayScore = list[3];
                // int.Parse and the float.Parse calls below throw on text that is not a number,
                // and list[5] needs at least three comma-separated values.
                GlobalClass.GameClass.int_level = int.Parse(list[4]);
                string[] sack = list[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                GlobalClass.GameClass.f_brickArray = new float[] { float.Parse(sack[0]), float.Parse(sack[1]), float.Parse(sack[2]) };
                GlobalClass.UserInfo.str_Game_lastSlotScore = list[6];
                Application.LoadLevel("3_BSFB");
                break;
            case 113:
                // Needs at least 17 fields, indexes 0 to 16; ShowUserInfo then repaints the hall.
                GlobalClass.UserInfo.str_Hall_totalScore = list[2];
                GlobalClass.UserInfo.str_Hall_totalGold = list[3];
                GlobalClass.UserInfo.str_Hall_totalDiamond = list[4];
                GlobalClass.UserInfo.str_UserLevel = list[5];
                GlobalClass.UserInfo.str_MyUserExp = list[6];
                GlobalClass.UserInfo.str_LastLevelExp = list[7];
                GlobalClass.UserInfo.str_NextLevelExp = list[8];
                GlobalClass.UserInfo.str_UserNickname = list[9];
                GlobalClass.HallClass.str_BindingPhone = list[10];
                GlobalClass.HallClass.str_Hall_IntLevel = list[11].Split(',');
                GlobalClass.HallClass.str_BetCount = list[12].Split(',');
                GlobalClass.HallClass.str_BindingPrice = list[13];
                GlobalClass.HallClass.str_UnBindingTips = list[14];
                GlobalClass.HallClass.str_SuperBetCount = list[15];
                GlobalClass.HallClass.str_isOpenSlot = list[16];
                ShowUserInfo();
                break;
            case 158:
                // VIP days are read only when the status is "1"; otherwise str_VIPDays keeps its
                // earlier value.
                if (list[2] == "1")
                {
                    GlobalClass.TaskClass.str_VIPStatus = "1";
                    GlobalClass.TaskClass.str_VIPDays = list[3];
                }
                else
                {
                    GlobalClass.TaskClass.str_VIPStatus = "0";
                }
                break;
            case 176:
                // Copies the payload from index 2 on, so an n-field reply gives n-2 activities.
                GlobalClass.TaskClass.str_ActivityInfo_Group = new string[list.Length - 2];
                Array.Copy(list, 2, GlobalClass.TaskClass.str_ActivityInfo_Group, 0, list.Length - 2);
                ClearList(TaskUI.Go_ActivityPanel);
                for (int i = 0; i < GlobalClass.TaskClass.str_ActivityInfo_Group.Length; i++)
                {
                    // a[0] to a[5] fill the title and info labels and the button's four id fields,
                    // so every entry needs six '#' parts, as in "7#Title#Text#0#1#0".
                    string[] a = GlobalClass.TaskClass.str_ActivityInfo_Group[i].Split('#');
                    Btn_Activity_Bulletin btn = ListItem(TaskUI.Go_ActivityPanel, "Btn_ReceiveActivity");
                    // The labels are siblings of the button, found through its parent.
                    btn.transform.parent.Find("Label_Title").GetComponent<UILabel>().text = a[1];
                    btn.transform.parent.Find("Label_Info").GetComponent<UILabel>().text = a[2];
                    btn.str_Activity_ID = a[0];
                    btn.str_Activity_isTopID = a[3];
                    btn.str_Activity_isReceiveID = a[4];
                    btn.str_Activity_HasReceiveID = a[5];
                }
                break;
            case 177:
                // Shows the reply's text, then re-requests 113 and 176 so the totals and the
                // activity list redraw.
                ShowTip(list[2]);
                JsonEvent.SendJsonMsg(113);
                JsonEvent.SendJsonMsg(176);
                break;
            case 178:
                GlobalClass.TaskClass.str_BulletinInfo_Group = new string[list.Length - 2];
                Array.Copy(list, 2, GlobalClass.TaskClass.str_BulletinInfo_Group, 0, list.Length - 2);
                ClearList(TaskUI.Go_BulletinPanel);
                for (int i = 0; i < GlobalClass.TaskClass.str_BulletinInfo_Group.Length; i++)
                {
                    // Each bulletin needs at least two '#' parts, id then title, as in "3#News".
                    string[] b = GlobalClass.TaskClass.str_BulletinInfo_Group[i].Split('#');
                    Btn_Activity_Bulletin btn = ListItem(TaskUI.Go_BulletinPanel, "Button");
                    btn.transform.Find("Label").GetComponent<UILabel>().text = b[1];
                    btn.str_Bulletin_ID = b[0];
                }
                break;
            case 179:
                // Stored before showing, so the lookup in ShowBulletin finds this id.
                LabelBulletinDictionary[list[2]] = list[3];
                ShowBulletin(list[2]);
                break;
        }
    }
}
