/*
 * Runs an in-game chat window with a world channel and a club channel, built on NGUI widgets.
 * ChatAll owns the view, and ChatProtocol sends JSON requests through JsonEvent and handles the
 * replies in OnBack. Replies that carry message history are parsed into chatInfo lists, sorted by
 * time and passed to ChatAll.refreshMsg, which rebuilds the rows of that channel's grid from
 * prefab copies. A text send goes from sendText through sendMsgToServert to ChatProtocol.sendMsg,
 * which enforces the per-channel cooldown. On success the message is echoed locally and the
 * countdown label starts. ChatAll reads ChatProtocol's cost, cooldown and send-time fields
 * directly, and ChatAll.Start must call begin before any reply arrives, because OnBack uses the
 * chatUI reference that begin stores.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System;
using System.Linq;
/// <summary>
/// View side of the chat. It keeps one message list per channel, rebuilds that channel's grid on
/// every change, and routes input and page switches to the ChatProtocol found on the same
/// GameObject.
/// </summary>
public class ChatAll : MonoBehaviour
{

    public GameObject SwitchShow;       //自身关闭状态
    /// <summary>
    /// Static, so it outlives this instance. EnterPage sets it, and Start reads it to reopen the
    /// last channel; the club page is reopened only if ClubID parses to a nonzero number.
    /// </summary>
    static bool isWorld = true;

    [SerializeField]
    GameObject ChatCont;                //自身打开时容器
    [SerializeField]
    GameObject PageWorld;               //打开时的页判断
    [SerializeField]
    GameObject PageClub;
    [SerializeField]
    GameObject PanelSelect;

    [SerializeField]
    GameObject PanelInput;              //下面的输入框

    [SerializeField]
    UILabel InPutLabel;
    [SerializeField]
    UIInput InputChar;

    ChatProtocol chatPro;


    public enum areaType { none, World, club }
    /// <summary>
    /// Derived from which panel is current. It is none until Start calls SetPanelChatCurr, and it
    /// is none again if PanelChatCurr matches neither panel.
    /// </summary>
    areaType currArea
    {
        get
        {
            if (PanelChatCurr == PanelChat1)
                return areaType.World;
            else if (PanelChatCurr == PanelChat2)
                return areaType.club;

            return areaType.none;
        }
    }

    [SerializeField]
    GameObject PanelChat1;              //中间的聊天容器
    [SerializeField]
    GameObject PanelChat2;

    [SerializeField]
    GameObject PanelChatChForCopy;
    [SerializeField]
    GameObject PanelChatVedioForCopy;
    [SerializeField]
    GameObject PanelChatSoudForCopy;
    [SerializeField]
    GameObject GridBack;                //限制向上滚动

    [SerializeField]
    UILabel ColdLabel;
    [SerializeField]
    UIFont ColdFont;
    Font ColdFontOld;
    /// <summary>
    /// Upper bound for each channel list. addMsg drops the oldest entry (index 0) when a new one
    /// pushes the count over it.
    /// </summary>
    int maxChat = 50;
    List<chatInfo> chatWord = new List<chatInfo>();
    List<chatInfo> chatClub = new List<chatInfo>();
    /// <summary>
    /// vold and layerOld hold the tips panel's position and layer from before showTip moved it, and
    /// TipBack restores them.
    /// </summary>
    Vector3 vold;
    int layerOld;
    public void showTip(int sec, string msg)
    {
        if (!IsInvoking("TipBack"))
        {
            vold = TipsPanel.tipsPanel.transform.position;
            layerOld = TipsPanel.tipsPanel.gameObject.layer;
        }
        // Moves the shared tips panel to this panel's depth (z) and layer so it renders over the
        // chat. TipBack restores it after sec seconds. A second tip within that window keeps
        // the saved values and restarts the timer.
        TipsPanel.tipsPanel.transform.position = new Vector3(TipsPanel.tipsPanel.transform.position.x, TipsPanel.tipsPanel.transform.position.y, transform.position.z);
        TipsPanel.tipsPanel.gameObject.layer = gameObject.layer;
        TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, sec, 0, msg, null, null, null);
        CancelInvoke("TipBack");
        Invoke("TipBack", sec);
    }
    void TipBack()
    {
        TipsPanel.tipsPanel.transform.position = vold;
        TipsPanel.tipsPanel.gameObject.layer = layerOld;
    }
    /// <summary>
    /// Keeps the caller's list object itself, so later addMsg calls append to that same list. When
    /// it is over maxChat, a single oldest entry is removed: a list of 52 keeps 51. An area of none
    /// leaves both lists untouched.
    /// </summary>
    public void refreshMsg(List<chatInfo> cis, areaType are)
    {
        if (are == areaType.World)
            chatWord = cis;
        else if (are == areaType.club)
            chatClub = cis;
        else
            return;

        if (cis.Count > maxChat)
            cis.RemoveAt(0);
        refreshChat(are);
    }
    /// <summary>
    /// Appends one message, for example the local echo of a sent text or a server error row, to the
    /// channel's list and redraws that whole channel.
    /// </summary>
    public void addMsg(chatInfo ci, areaType are)
    {
        List<chatInfo> cl;
        if (are == areaType.World)
            cl = chatWord;
        else if (are == areaType.club)
            cl = chatClub;
        else
            return;

        cl.Add(ci);
        if (cl.Count > maxChat)
            cl.RemoveAt(0);
        refreshChat(are);
    }
    /// <summary>
    /// Full redraw of one channel, whether or not it is the visible one. Every existing row is
    /// destroyed and one row per message is created, top to bottom in list order.
    /// </summary>
    void refreshChat(areaType are)
    {
        List<chatInfo> cl;
        GameObject gr;
        if (are == areaType.World)
        {
            cl = chatWord;
            gr = PanelChat1.transform.FindChild("Grid").gameObject;
        }
        else if (are == areaType.club)
        {
            cl = chatClub;
            gr = PanelChat2.transform.FindChild("Grid").gameObject;
        }
        else
            return;

        #region 销毁原来的
        while (gr.transform.childCount > 0)
        {
            GameObject child = gr.transform.GetChild(0).gameObject;
            // Destroy only takes effect at the end of the frame, so the child is detached first.
            // Without that, childCount would not drop and this while loop would never end.
            child.transform.parent = null;
            GameObject.Destroy(child);

        }
        #endregion

        #region 生成新的
        for (int i = 0; i < cl.Count; i++)
        {
            chatInfo ci = cl[i];
            // Row i sits at y = 90 - 90*i: row 0 at 90, row 3 at -180, so later (newer) messages
            // go further down.
            NewChatCopy(ci, new Vector3(0, firstY + deltaY * i), gr);
        }
        #endregion

        scrollEnd(cl.Count, gr);
    }
    Vector3 gridColliderSize0;
    /// <summary>
    /// Grows the grid's collider to fit num rows and springs the scroll panel to the bottom. A
    /// SpringPanel is added to the grid's parent the first time one is missing.
    /// </summary>
    void scrollEnd(int num, GameObject gri)
    {
        // The height is the original size from Start plus twice MaxY. For num = 10, MaxY is 570,
        // so 1140 is added.
        gri.GetComponent<BoxCollider>().size = new Vector3(gridColliderSize0.x, gridColliderSize0.y + 2 * MaxY(num), gridColliderSize0.z);
        SpringPanel sp = gri.transform.parent.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = gri.transform.parent.gameObject.AddComponent<SpringPanel>();
        }
        sp.enabled = true;
        // Only y comes from the row count; x and z are copied from the currently shown chat panel.
        sp.target = new Vector3(PanelChatCurr.transform.localPosition.x, MaxY(num), PanelChatCurr.transform.localPosition.z);
    }
    #region 新的聊天面板
    float firstY = 90;
    float deltaY = -90;
    /// <summary>
    /// Scroll offset that brings the last row into view, never below 50. Up to 4 rows gives 50 (4
    /// rows: -330 + 360 = 30, raised to 50), 5 rows gives 120, and 50 rows gives 4170.
    /// </summary>
    private float MaxY(int num)
    {
        return Mathf.Max(50, -330 + 90 * num);//GridBack size

    }
    /// <summary>
    /// Chooses the prefab by message type. Any other type returns null and no row is made;
    /// refreshChat still counts that message when placing later rows and sizing the scroll.
    /// </summary>
    GameObject NewChatCopy(chatInfo ci, Vector3 pos, GameObject gri)
    {
        GameObject newSub;

        if (ci.type == chatInfo.ChatType.character)
        {
            newSub = Instantiate(PanelChatChForCopy) as GameObject;
        }
        else if (ci.type == chatInfo.ChatType.vedio)
        {
            newSub = Instantiate(PanelChatVedioForCopy) as GameObject;
        }
        else if (ci.type == chatInfo.ChatType.Sound)
        {
            newSub = Instantiate(PanelChatSoudForCopy) as GameObject;
        }
        else
        {
            return null;
        }
        InitChatText(newSub, ci);
        SetTransform(newSub, pos, gri);

        return newSub;
    }
    /// <summary>
    /// Each prefab must contain children named Name, VIP, Time and ChatText. The VIP icon shows for
    /// any level above 0, but its sprite is changed only for levels 1 to 3; other levels keep the
    /// prefab's sprite.
    /// </summary>
    void InitChatText(GameObject newSub, chatInfo ci)
    {
        UILabel name = GameUtility.UItool.FindDeepChild<UILabel>(newSub, "Name");
        name.text = ci.name;

        GameObject vipSpr = GameUtility.UItool.FindDeepChild(newSub, "VIP").gameObject;
        vipSpr.SetActive(ci.VIPLevel > 0);
        if (ci.VIPLevel > 0)
        {
            UISprite us = vipSpr.GetComponent<UISprite>();
            if (ci.VIPLevel == 1)
            {
                us.spriteName = "UI_VIP_icon";
            }
            else if (ci.VIPLevel == 2)
            {
                us.spriteName = "Hall_Btn_VIP";
            }
            else if (ci.VIPLevel == 3)
            {
                us.spriteName = "hall_btn_5";
            }
        }
        UILabel time2 = GameUtility.UItool.FindDeepChild<UILabel>(newSub, "Time");
        time2.text = ci.Stime;


        UILabel lcontent = GameUtility.UItool.FindDeepChild<UILabel>(newSub, "ChatText");
        lcontent.text = ci.text;
    }
    void SetTransform(GameObject newSub, Vector3 pos, GameObject gri)
    {

        // Setting parent keeps the world transform, so localPosition and localScale are set
        // afterwards to place the row in grid space at unit scale.
        newSub.transform.parent = gri.transform;
        newSub.transform.localPosition = pos;
        newSub.transform.localScale = new Vector3(1, 1, 1);

    }
    #endregion

    /// <summary>
    /// Order matters here: chatPro must be fetched before EnterPage, because EnterPage calls
    /// ColdSend and refreshText, which read it. The grid collider size is read after the page is
    /// chosen, and chatPro.begin comes last so replies have a UI to reach.
    /// </summary>
    void Start()
    {
        GameObject send = GameObject.Find("Btn_Send_fast");
        // The fast-send button is hidden by zero scale rather than deactivated, so FindDeepChild
        // in ClearText can still find it.
        send.transform.localScale = new Vector3(0, 0);
        SetPanelChatCurr(PanelChat1);

        // Keeps the dynamic font so ColdSend can switch back to it after the countdown has used
        // the bitmap font.
        ColdFontOld = ColdLabel.trueTypeFont;

        chatPro = GetComponent<ChatProtocol>();
        ChangeShow(false);

        PanelSelect.SetActive(false);

        GridBack.SetActive(false);


        if (isWorld)
            EnterPage(PageWorld);
        else
        {
            int cid = 0;
            int.TryParse(GlobalClass.ClubClass.ClubID, out cid);
            // cid stays 0 when ClubID is missing or not numeric, so the world page opens instead.
            if (cid == 0)
                EnterPage(PageWorld);
            else
                EnterPage(PageClub);
        }
        // Base collider size. scrollEnd adds to it for either grid, but it is read only from the
        // grid current at start.
        gridColliderSize0 = PanelChatCurr.transform.FindChild("Grid").GetComponent<BoxCollider>().size;

        chatPro.begin(this);
    }

    /// <summary>
    /// Asks the server for the current channel's history, getMsgNum entries. The reply arrives
    /// through ChatProtocol.OnBack.
    /// </summary>
    void refreshMsg()
    {
        if (PanelChatCurr == PanelChat1)
            chatPro.GetChats(areaType.World, chatPro.getMsgNum);
        else if (PanelChatCurr == PanelChat2)
            chatPro.GetChats(areaType.club, chatPro.getMsgNum);
    }
    GameObject PanelChatCurr;
    /// <summary>
    /// Hides the other panel by setting its y scale to 0 instead of deactivating it. An argument
    /// that is neither panel squashes both and leaves PanelChatCurr unchanged.
    /// </summary>
    void SetPanelChatCurr(GameObject PanelChat)
    {
        PanelChat1.transform.localScale = new Vector3(1, PanelChat == PanelChat1 ? 1 : 0);
        PanelChat2.transform.localScale = new Vector3(1, PanelChat == PanelChat2 ? 1 : 0);
        if (PanelChat == PanelChat1)
        {
            PanelChatCurr = PanelChat1;
        }
        else if (PanelChat == PanelChat2)
        {
            PanelChatCurr = PanelChat2;
        }
    }

    public void ChangeShow(bool show)
    {

        SwitchShow.SetActive(!show);
        ChatCont.SetActive(show);
    }
    public void ChangeShowEditorBack()
    {
        SwitchShow.SetActive(false);
        ChatCont.SetActive(true);
    }
    /// <summary>
    /// A null argument counts as ChatCont, which closes the window back to SwitchShow. Passing
    /// SwitchShow opens nothing directly: begin2 requests the config and histories, and the
    /// ChatCommom reply opens the window through ChangeShowEditorBack. Either way, a club view
    /// without a valid club falls back to world.
    /// </summary>
    public void ChangeShowEditor(GameObject needHide)
    {
        if (needHide == null)
            needHide = ChatCont;

        if (needHide == ChatCont)
        {
            SwitchShow.SetActive(needHide != SwitchShow);
            ChatCont.SetActive(needHide != ChatCont);
        }

        if (needHide == SwitchShow)
        {
            chatPro.begin2();
        }
        if (currArea == areaType.club)
        {
            int cid = 0;
            int.TryParse(GlobalClass.ClubClass.ClubID, out cid);
            if (cid == 0)
                EnterPage(PageWorld);
        }

    }
    public void ChangeSelectShowHide()
    {
        PanelSelect.SetActive(!PanelSelect.activeSelf);
    }
    public void ChangeSelectHide()
    {
        PanelSelect.SetActive(false);
    }
    /// <summary>
    /// Copies a quick-phrase label into the input without sending it.
    /// </summary>
    public void SendFast(UILabel laFrom)
    {
        InputChar.value = laFrom.text;
        PanelSelect.SetActive(false);
    }
    /// <summary>
    /// Checks run in order: empty input shows a tip; a paid channel with no horns left opens the
    /// shop and closes the chat; input of only spaces is cleared; a running countdown blocks the
    /// send. Costs and LoudNum go through int.Parse, so they must be numeric strings.
    /// </summary>
    public void sendText()
    {
        if (InputChar.value == string.Empty)
        {
            showTip(1, "请输入聊天内容");
            return;
        }
        if (((currArea == areaType.World) && int.Parse(chatPro.worldCost) > 0) || ((currArea == areaType.club) && int.Parse(chatPro.clubCost) > 0))
        {
            int loudN = int.Parse(chatPro.LoudNum);
            if (loudN <= 0)
            {
                TipsPanel4Shop.inst.changeToShow(true);
                ChangeShowEditor(ChatCont);
                return;
            }
        }
        if (InputChar.value.Trim(' ').Length == 0)
        {//全空格，就不发送
            InputChar.value = string.Empty;
            return;
        }
        int val;
        // ColdLabel shows "发送" when idle and digits during cooldown, so a successful parse means a
        // countdown is running.
        if (int.TryParse(ColdLabel.text, out val))
        {//冷却中，不插入
            return;
        }
        // The outgoing record uses the player's nickname, the VIP status string (parsed to an int,
        // or 0) and the local time.
        sendMsgToServert(new chatInfo(chatInfo.ChatType.character, InputChar.value, null, GlobalClass.UserInfo.str_UserNickname, GlobalClass.TaskClass.str_VIPStatus, DateTime.Now));
    }
    /// <summary>
    /// Updates the countdown label every 0.2 s for the current channel. The pending call is
    /// cancelled first so only one timer chain runs. val is the whole-seconds part of the remaining
    /// time: a 5 s timeout sent 1.3 s ago leaves 3.7 s, shown as 3. It stays -1 if that channel
    /// never sent.
    /// </summary>
    void ColdSend()
    {
        CancelInvoke(MethodBase.GetCurrentMethod().Name);
        int val = -1;
        if (currArea == areaType.World)
        {
            if (chatPro.sendWorldTime != DateTime.MinValue)
                val = (chatPro.timeOutWorld - (DateTime.Now - chatPro.sendWorldTime)).Seconds;
        }
        else if (currArea == areaType.club)
        {
            if (chatPro.sendGuildTime != DateTime.MinValue)
                val = (chatPro.timeOutGuild - (DateTime.Now - chatPro.sendGuildTime)).Seconds;
        }
        // Once the remaining time has passed, the TimeSpan is negative, so Seconds is negative as
        // well and the label returns to "发送". The bitmap font is used only while a number is
        // shown.
        if (val < 0)
        {
            ColdLabel.trueTypeFont = ColdFontOld;//设置字体 动态字体
            ColdLabel.text = "发送";
        }
        else
        {
            ColdLabel.bitmapFont = ColdFont;//设置字体 位图字体
            ColdLabel.text = val.ToString();
            Invoke(MethodBase.GetCurrentMethod().Name, 0.2f);
        }

    }
    /// <summary>
    /// Only a send that ChatProtocol accepted is echoed into the list, clears the input and starts
    /// the countdown. The server's answer is handled later in OnBack.
    /// </summary>
    void sendMsgToServert(chatInfo ci)
    {
        if (chatPro.sendMsg(ci, currArea))
        {
            addMsg(ci, currArea);
            ClearText();
            ColdSend();
        }
    }


    #region 界面switch
    /// <summary>
    /// The world page is always allowed. The club page needs a nonzero ClubID; otherwise a tip is
    /// shown and nothing changes. After a switch, the countdown, the remembered channel, the input
    /// hint and both tab checkmarks follow the new page.
    /// </summary>
    public void EnterPage(GameObject nextPage)
    {

        if (nextPage == PageWorld)
        {
            SetPanelChatCurr(PanelChat1);
            // Only the world page calls switchSound, and in world it forces the text input to
            // show.
            switchSound(GameUtility.UItool.FindDeepChild(PanelInput, "SoundRecord").gameObject, GameUtility.UItool.FindDeepChild(PanelInput, "textSend").gameObject);
        }
        else if (nextPage == PageClub)
        {
            int cid = 0;
            int.TryParse(GlobalClass.ClubClass.ClubID, out cid);
            if (cid == 0)
            {
                showTip(1, "请先加入公会");
                return;
            }

            SetPanelChatCurr(PanelChat2);
        }
        else
            return;
        ColdSend();
        isWorld = (nextPage == PageWorld);
        refreshText();

        Transform checkClub = PageClub.transform.FindChild("Checkmark");
        Transform checkHall = PageWorld.transform.FindChild("Checkmark");

        checkHall.gameObject.SetActive(nextPage == PageWorld);
        checkClub.gameObject.SetActive(nextPage == PageClub);
    }
    #endregion
    #region 文字和声音部分
    /// <summary>
    /// The fast-phrase button shows while the input is empty and the delete button shows otherwise.
    /// Any edit also closes the phrase list.
    /// </summary>
    public void TextChange(GameObject fast, GameObject del)
    {
        fast.SetActive(InputChar.value.Length == 0);
        del.SetActive(!(InputChar.value.Length == 0));

        PanelSelect.SetActive(false);
    }
    public void ClearText()
    {
        InputChar.value = string.Empty;
        TextChange(GameUtility.UItool.FindDeepChild(PanelInput, "Btn_Send_fast").gameObject, GameUtility.UItool.FindDeepChild(PanelInput, "Btn_Send_Delete").gameObject);
    }
    /// <summary>
    /// The input hint shows either free sending or the horn cost per message plus the horns left.
    /// The cost is compared as the string "0".
    /// </summary>
    public void refreshText()
    {
        if (currArea == areaType.World)
        {
            if (chatPro.worldCost == "0")
                InputChar.defaultText = "[免费发送]";
            else
                InputChar.defaultText = "[每次消耗" + chatPro.worldCost + "个喇叭，剩余" + chatPro.LoudNum + "]";
        }
        else if (currArea == areaType.club)
        {
            if (chatPro.clubCost == "0")
                InputChar.defaultText = "[免费发送]";
            else
                InputChar.defaultText = "[每次消耗" + chatPro.clubCost + "个喇叭，剩余" + chatPro.LoudNum + "]";
        }
        else
        {
            InputChar.defaultText = "输入聊天";
        }
    }
    /// <summary>
    /// In world, text input is forced. In any other channel, each call swaps which of the two
    /// objects is active, based on the text object's state.
    /// </summary>
    public void switchSound(GameObject sound, GameObject text)
    {
        if (currArea == areaType.World)
        {
            sound.SetActive(false);
            text.SetActive(true);
        }
        else
        {
            sound.SetActive(text.activeSelf);
            text.SetActive(!text.activeSelf);
        }

    }
    #endregion

    #region 处理视频请求
    /// <summary>
    /// The label's text is sent as the video's md5. The reply is handled in OnBack under
    /// ChatvideoGet.
    /// </summary>
    public void getVedio(UILabel ul)
    {
        chatPro.videoGet(ul.text);
    }
    #endregion
}
/// <summary>
/// One chat message: its kind, text or sound samples, sender name, VIP level and timestamp.
/// </summary>
public class chatInfo
{
    public enum ChatType
    {
        character,
        vedio,
        Sound
    }
    public ChatType type;
    public string text;
    public float[] soundData;

    public string name;
    public int VIPLevel;
    public DateTime time;

    public chatInfo()
    {
        type = ChatType.character;
        text = string.Empty;
        soundData = null;
    }
    /// <summary>
    /// String VIP variant: a value that is not numeric leaves VIPLevel at 0.
    /// </summary>
    public chatInfo(ChatType ty, string te, float[] sa, string na, string Vl, DateTime ti)
        : this(ty, te, sa, na, 0, ti)
    {
        int lVl = 0;
        int.TryParse(Vl, out lVl);
        VIPLevel = lVl;
    }
    public chatInfo(ChatType ty, string te, float[] sa, string na, int Vl, DateTime ti)
    {
        type = ty;
        text = te;
        soundData = sa;
        name = na;
        VIPLevel = Vl;
        time = ti;
    }
    /// <summary>
    /// Times after midnight and before the next midnight show as "今天" plus the time. A time exactly
    /// at midnight today, or on any other day, uses the full date and minute format.
    /// </summary>
    public string Stime
    {
        get { 
            //今天
            if (time > DateTime.Today && time < (DateTime.Today + new TimeSpan(1, 0, 0, 0)))
                return time.ToString("今天HH:mm:ss");
            return time.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
/// <summary>
/// Network side of the chat: protocol ids, cost and cooldown settings, the horn count, outgoing
/// requests, and a single OnBack dispatcher for replies.
/// </summary>
public class ChatProtocol : MonoBehaviour
{
    #region 这里负责的协议的编号


    public const int ChatCommom = 5000;
    public const int ChatvideoShare = 5001;
    public const int ChatvideoGet = 5002;

    public const int ChatGetClub = 5101;
    public const int ChatChatClub = 5102;

    public const int ChatGetWorld = 5201;
    public const int ChatChatWorld = 5202;

    public const int ChatClubNewMsg = 5051;
    public const int ChatWorldNewMsg = 5052;
    public const int ChatNewInfo = 5053;
    #endregion


    #region start
    ChatAll chatUI;
    /// <summary>
    /// Map from server error codes to message text, filled by begin.
    /// </summary>
    Dictionary<string, string> errorsKV = new Dictionary<string, string>();

    /// <summary>
    /// Per-message horn costs as numeric strings. "0" means free. They are set from the ChatCommom
    /// reply.
    /// </summary>
    [NonSerialized]
    public string worldCost = "0";
    [HideInInspector]
    public string clubCost = "0";
    /// <summary>
    /// Minimum gap between sends, 5 s until the ChatCommom reply replaces it with the server's
    /// value in seconds.
    /// </summary>
    [HideInInspector]
    public TimeSpan timeOutWorld = new TimeSpan(0, 0, 5);
    [HideInInspector]
    public TimeSpan timeOutGuild = new TimeSpan(0, 0, 5);
    /// <summary>
    /// MinValue means nothing has been sent yet. sendMsg then always passes its cooldown check, and
    /// ColdSend shows no countdown.
    /// </summary>
    [HideInInspector]
    public DateTime sendWorldTime = DateTime.MinValue;
    [HideInInspector]
    public DateTime sendGuildTime = DateTime.MinValue;
    public int getMsgNum = 50;
    [HideInInspector]
    public static string loudNum = "0";
    public string LoudNum
    {
        get
        {
            if (GlobalClass.GameClass.str_PropsAmount != null && GlobalClass.GameClass.str_PropsAmount.Length > 0)
            {
                return GlobalClass.GameClass.str_PropsAmount[0];

            }
            return loudNum;
        }
        set
        {
            if (GlobalClass.GameClass.str_PropsAmount != null && GlobalClass.GameClass.str_PropsAmount.Length > 0)
            {
                GlobalClass.GameClass.str_PropsAmount[0] = value;
            }
            else loudNum = value;
        }
    }
    /// <summary>
    /// Stores the UI that replies act on, so it must run before OnBack handles anything.
    /// </summary>
    public void begin(ChatAll UI)
    {
        chatUI = UI;
        #region errorsKV
        errorsKV["10000"] = "会话不存在";
        errorsKV["10001"] = "参数错误";
        errorsKV["10002"] = "禁止切换";
        errorsKV["10003"] = "货币不足";
        errorsKV["10004"] = "请先去连环夺宝中放弃受保护点数";
        errorsKV["19999"] = "未知错误";
        errorsKV["30001"] = "五星宏辉游戏场转换失败";
        errorsKV["30002"] = "游戏场切换过于频繁";
        errorsKV["60001"] = "禁止发言";
        errorsKV["60002"] = "公会频道发言失败";
        errorsKV["60003"] = "世界频道发言失败";
        errorsKV["60004"] = "该视频已分享过";
        errorsKV["60005"] = "视频分享太过频繁";
        #endregion
    }
    #endregion
    #region 两种聊天记录获取和发送
    /// <summary>
    /// Run when the chat is opened: it requests the cost and cooldown config, then the club
    /// history, then the world history. Each reply comes back through OnBack.
    /// </summary>
    public void begin2()
    {
        #region 进入聊天界面必须的操作

        //获取消耗的金额 否则不能发送
        JsonEvent.getInstance().SendJsonMsg("userid", GlobalClass.UserInfo.str_UserID, ChatCommom);

        //获取公会聊天记录
        GetChats(ChatAll.areaType.club, getMsgNum);
        //获取世界聊天记录
        GetChats(ChatAll.areaType.World, getMsgNum);

        #endregion
    }
    /// <summary>
    /// 获取历史聊天记录
    /// </summary>
    /// <param name="num">数量</param>
    /// <param name="ca">什么location</param>
    public void GetChats(ChatAll.areaType ca, int num)
    {
        // The user id is required for both channels, and a club id as well for club. An exception
        // from sending is logged and not rethrown.
        if (ca == ChatAll.areaType.World)
        {
            try
            {
                if (string.IsNullOrEmpty(GlobalClass.UserInfo.str_UserID))
                {
                    Debug.LogError("找不到用户id");
                    return;
                }
                JsonEvent.getInstance().SendJsonMsg("userid", "num", GlobalClass.UserInfo.str_UserID, num.ToString(), ChatGetWorld);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        else if (ca == ChatAll.areaType.club)
        {
            try
            {
                if (string.IsNullOrEmpty(GlobalClass.UserInfo.str_UserID))
                {
                    Debug.LogError("找不到用户id");
                    return;
                }
                if (string.IsNullOrEmpty(GlobalClass.ClubClass.ClubID))
                {
                    Debug.LogError("找不到公会id");
                    return;
                }
                JsonEvent.getInstance().SendJsonMsg("userid", "guildid", "num", GlobalClass.UserInfo.str_UserID, GlobalClass.ClubClass.ClubID, num.ToString(), ChatGetClub);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="ci">信息</param>
    /// <param name="ca">地点</param>
    /// <returns>是否发送成功</returns>
    public bool sendMsg(chatInfo ci, ChatAll.areaType ca)
    {
        // The cooldown is checked first for either channel. Only character messages are actually
        // sent. The send time is recorded only if SendJsonMsg returned without throwing, and true
        // is returned only then.
        if (ca == ChatAll.areaType.World)
        {
            if (System.DateTime.Now - sendWorldTime < timeOutWorld)
            {
                chatUI.showTip(1, "世界聊天冷却中");
                return false;
            }
        }
        else if (ca == ChatAll.areaType.club)
        {
            if (System.DateTime.Now - sendGuildTime < timeOutGuild)
            {
                chatUI.showTip(1, "公会聊天冷却中");
                return false;
            }
        }
        if (ci.type == chatInfo.ChatType.character)
        {
            if (ca == ChatAll.areaType.World)
            {
                try
                {
                    JsonEvent.getInstance().SendJsonMsg("userid", "content", GlobalClass.UserInfo.str_UserID, ci.text, ChatChatWorld);
                    sendWorldTime = DateTime.Now;
                    return true;
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }
            else if (ca == ChatAll.areaType.club)
            {
                try
                {
                    JsonEvent.getInstance().SendJsonMsg("userid", "guildid", "content", GlobalClass.UserInfo.str_UserID, GlobalClass.ClubClass.ClubID, ci.text, ChatChatClub);
                    sendGuildTime = DateTime.Now;
                    return true;
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Run by Invoke one second after a horn-count update, to redraw the input hint.
    /// </summary>
    void Itemnum()
    {
        chatUI.refreshText();
    }
    /// <summary>
    /// Protocol 151 is handled before anything else and is never gated. The data is split on '%';
    /// if there are three parts, the third is split on ';' and its first record on ','. The second
    /// field of that record becomes LoudNum: "a%b%x,7;y" gives "7". All other replies are parsed as
    /// JSON.
    /// </summary>
    public void OnBack(int mainId, string data, UILabel[] HallUILabel_Point = null)
    {
        if (mainId == 151)
        {
            string[] strs = data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length == 3)
            {
                string[] spl = strs[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] uInfo = spl[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                LoudNum = uInfo[1];
                Invoke("Itemnum", 1f);
            }
            return;
        }
        // ChatCommom has to get through while the window is closed, because its success handler is
        // what opens the window.
        if (chatUI.SwitchShow.activeSelf && mainId != ChatvideoShare&& mainId != ChatCommom)//关闭时没事做
            return;

        LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(data);

        #region 不同协议，错误处理方式不同
        string Ret = null;
        if (jsonData.Keys.Contains("ret"))
        {
            Ret = jsonData["ret"].ToString();
        }
        switch (mainId)
        {
            // New-message notifications re-fetch the full channel history instead of appending a
            // single message.
            case ChatProtocol.ChatWorldNewMsg:
                GetChats(ChatAll.areaType.World, getMsgNum);
                break;
            case ChatProtocol.ChatClubNewMsg:
                GetChats(ChatAll.areaType.club, getMsgNum);
                break;
            case ChatProtocol.ChatCommom:
                if (Ret == "1")
                {
                    worldCost = jsonData["info"]["worldCost"].ToString();
                    clubCost = jsonData["info"]["guildCost"].ToString();
                    // The server's intervals are cast to int seconds, so the cooldown has
                    // whole-second resolution.
                    timeOutWorld = new TimeSpan(0, 0, (int)jsonData["info"]["worldMinInterval"]);
                    timeOutGuild = new TimeSpan(0, 0, (int)jsonData["info"]["guildMinInterval"]);

                    chatUI.ChangeShowEditorBack();
                    chatUI.refreshText();
                }
                else
                {
                    Debug.Log("获取聊天模块通用配置获取失败");
                }

                break;
            case ChatProtocol.ChatvideoShare:
                if (Ret == "1")
                {
                    chatUI.showTip(1, "分享成功");
                }
                else
                {
                    chatUI.showTip(1, jsonData["info"]["desc"].ToString());  
                }
                break;
            case ChatProtocol.ChatvideoGet:
                if (Ret == "1")
                {
                    // A video plays only when the game panel and the video panel both exist and
                    // the video button is enabled. Playing it also closes the chat.
                    if (GamePanelController_Phone.gamepanelcontroller != null && VedioPanel.vedioPanel != null)
                    {
                        if (GamePanelController_Phone.gamepanelcontroller.GameUI.Btn_VedioGame.GetComponent<UIButton>().isEnabled)
                        {
                            GamePanelController_Phone.gamepanelcontroller.OnBtn_VedioGameClick(null);
                            chatUI.ChangeShowEditor(null);
                            VedioPanel.vedioPanel.playVedio(jsonData["info"]["videoCode"].ToString());
                        }
                        else
                        {
                            chatUI.showTip(1, "游戏中不支持视频");
                        }
                    }
                    else
                    {
                        chatUI.showTip(1, "当前场景不支持连环夺宝视频");
                    }
                }

                else
                {
                    chatUI.showTip(1, jsonData["info"]["desc"].ToString());
                }
                break;
            case ChatProtocol.ChatGetClub:
                if (Ret == "1")
                {
                    refreshMsg(jsonData, ChatAll.areaType.club);
                }
                else
                {
                    Debug.Log("获取公会聊天记录失败");
                }
                break;
            case ChatProtocol.ChatChatClub:
                if (Ret == "1")
                {
                    // After a successful paid send, protocol 151 is requested, and its reply
                    // updates the horn count through the branch at the top of OnBack.
                    if (int.Parse(clubCost) > 0)
                        JsonEvent.SendJsonMsg(151);
                }
                else
                {
                    OutServerError(jsonData, ChatAll.areaType.club);
                }
                break;
            case ChatProtocol.ChatGetWorld:
                if (Ret == "1")
                {
                    refreshMsg(jsonData, ChatAll.areaType.World);
                }
                else
                {
                    Debug.Log("获取世界聊天记录失败");
                }
                break;
            case ChatProtocol.ChatChatWorld:
                if (Ret == "1")
                {
                    if (int.Parse(worldCost) > 0)
                        JsonEvent.SendJsonMsg(151);
                }
                else
                {

                    OutServerError(jsonData, ChatAll.areaType.World);
                }
                break;
            case ChatNewInfo:
                LoudNum = jsonData["loudNum"].ToString();
                chatUI.refreshText();
                break;
            default:
                Debug.Log("未知聊天协议号：" + mainId);
                break;
        }
        #endregion
    }
    /// <summary>
    /// "info" is either the message array itself or an object holding it under "message". Entries
    /// with neither createTime nor ctime are skipped. The list is sorted oldest first so the newest
    /// row lands at the bottom. An empty array leaves the view unchanged.
    /// </summary>
    void refreshMsg(LitJson.JsonData jsonData, ChatAll.areaType typ)
    {
        LitJson.JsonData jsd = jsonData["info"];
        if (!jsd.IsArray)
        {
            jsd = jsonData["info"]["message"];
        }
        if (jsd.IsArray && jsd.Count > 0)
        {
            List<chatInfo> cILis = new List<chatInfo>();
            for (int i = 0; i < jsd.Count; i++)
            {
                LitJson.JsonData js = jsd[i];
                string ctime;
                if (js.Keys.Contains("createTime"))
                {
                    ctime = js["createTime"].ToString();
                }
                else if (js.Keys.Contains("ctime"))
                {
                    ctime = js["ctime"].ToString();
                }
                else
                {
                    Debug.Log("服务端没发时间");
                    continue;
                }
                chatInfo cI = new chatInfo(chatInfo.ChatType.character, js["content"].ToString(), null, js["nickname"].ToString(), js["isVip"].ToString(), ctimeToDT(ctime));
                cILis.Add(cI);
            }
            var cIOrder = from x in cILis
                          orderby x.time
                          select x;
            chatUI.refreshMsg(cIOrder.ToList<chatInfo>(), typ);
        }
    }
    /// <summary>
    /// Treats the string as seconds since the Unix epoch, adds 28800 seconds, and multiplies by
    /// 10,000,000 to get ticks. A string that is not numeric counts as 0; "100" gives the epoch
    /// plus 28900 seconds.
    /// </summary>
    public static DateTime ctimeToDT(string ctime)
    {
        long lctime = 0;
        long.TryParse(ctime, out lctime);
        DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime time = dtStart.Add(new TimeSpan((lctime + 28800) * 10000000));
        return time;
    }
    /// <summary>
    /// Shows the server's error description as a local row with "发送失败" as the sender name. If
    /// info.desc is missing, the exception is only logged and no row is added.
    /// </summary>
    void OutServerError(LitJson.JsonData jsonData, ChatAll.areaType typ)
    {
        string errMsg = "新失败类型";
        try
        {
            errMsg = jsonData["info"]["desc"].ToString();
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return;
        }
        chatUI.addMsg(new chatInfo(chatInfo.ChatType.character, errMsg, null, "发送失败", 0, DateTime.Now), typ);
    }
    #endregion
    #region 视频获取和视频分享
    /// <summary>
    /// 视频分享
    /// </summary>
    /// <param name="id">用户id</param>
    /// <param name="lhdb">是否分享连环夺宝</param>
    /// <param name="Guild">是否分享公会</param>
    /// <param name="World">是否分享世界</param>
    /// <param name="Title">视频内容</param>
    /// <param name="Code">视频代码</param>
    public static void videoShare(string id, string lhdb, string Guild, string World, string Title, string Code)
    {
        // Keys and values are paired by position in the two arrays, so their order must match.
        JsonEvent.getInstance().SendJsonMsg(
            new string[] { "userid", "isShareToLhdb", "isShareToGuild", "isShareToWorld", "videoTitle", "videoCode" },
            new string[] { id, lhdb, Guild, World, Title, Code }, ChatProtocol.ChatvideoShare);
    }
    public void videoGet(string md5)
    {
        // The reply to this request is handled by the ChatvideoGet branch of OnBack.
        JsonEvent.getInstance().SendJsonMsg("md5", "userid", md5, GlobalClass.UserInfo.str_UserID, ChatProtocol.ChatvideoGet);
    }
    #endregion
}
