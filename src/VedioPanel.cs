/*
 * Runs a video panel with two tabs, a paged list of shared videos fetched from the server and a
 * list of locally saved videos, plus a paged comment feed with a send box. Awake caches every
 * child widget in VedioUI and wires the buttons. InitOpenVedioPanel then requests page 1 and
 * builds the local list. Requests go out through JsonEvent with a message id. Replies come back
 * into OnExtensionResponse, which splits '%'-delimited text and, by id, fills GlobalClass arrays,
 * spawns rows, adds comments or disables the load-more buttons. Closing destroys the spawned rows
 * and resets both page counters, so the next opening starts over.
 */
using System.Collections.Generic;
using UnityEngine;
using GameUtility;
using static UIElement_Phone;
using System;
using SocketClass;

/// <summary>
/// The static vedioPanel field is set in Awake, so code reaching the panel through it sees
/// whichever instance awoke last.
/// </summary>
public class VedioPanel : MonoBehaviour
{
    

    //--------------------全局变量--------------
    public static VedioPanel vedioPanel;
    /// <summary>
    /// Last public page requested; it is incremented before each request, so after a close reset
    /// the first request asks for page 1.
    /// </summary>
    private int int_Page = 0;     //公告视频翻页数
    /// <summary>
    /// Last comment page requested; OnExtensionResponse checks whether it equals 1 to decide if the
    /// comment label is cleared before adding lines.
    /// </summary>
    private int int_CommentPage = 0;    //视频评论翻页数
    private string str_Game_currentTodayScore;
    private string str_Game_currentTotalScore;
    /// <summary>
    /// Copy of GlobalClass.GameClass.int_level taken when the panel opens and written back on
    /// close.
    /// </summary>
    private int level;

    /// <summary>
    /// Running counts used only to name spawned rows; they keep growing across calls, so names run
    /// 1001, 1002, and the next batch continues at 1003.
    /// </summary>
    private int int_PublicVedio;   //公共视频计数
    private int int_MyVedio;    //个人视频计数
    /// <summary>
    /// Button captions read from the scene in UI_InitScene so OnBtn_CloseVedioClick can restore
    /// them after they were replaced by the end-of-list text.
    /// </summary>
    private string str_LoadMorePublicVedioText;
    private string str_LoadMoreCommentText;

        /// <summary>
        /// 视频面板UI对象集合
        ///</summary>
    public VedioPanelElement VedioUI = new VedioPanelElement();

    /// <summary>
    /// Rows spawned by CreatMyVedioData and CreatPublicVedioData; this panel destroys them on
    /// close, and RenewPublicVedio also destroys the public ones.
    /// </summary>
    public List<GameObject> MyVedioList = new List<GameObject>();
    public List<GameObject> PublicVedioList = new List<GameObject>();
    //---------------函数-------------------
    void Awake()
    {
        //签订UI绑定脚本
        vedioPanel = this;
        // Lookup must run before AddButtonEnvent, which attaches listeners to the objects found
        // here.
        UI_InitScene();
        AddButtonEnvent();
        // Go_VedioPanel is this object itself, so the panel hides itself right after wiring and
        // stays hidden until something activates it.
        VedioUI.Go_VedioPanel.SetActive(false);
        VedioUI.TipsPanel.SetActive(false);
       
    }

      
       

    void Start()
    {
        // The comment cost is parsed from str_UnBindingTips; a cost of 0 or less, or a language
        // other than the two checked, leaves the scene's tip text. Non-numeric text makes
        // int.Parse throw.
        if (int.Parse(GlobalClass.HallClass.str_UnBindingTips)>0)
        {
            if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            {
                VedioUI.Label_VedioCommentTips.text = "发送一次评论需要消耗" + GlobalClass.HallClass.str_UnBindingTips + "个喇叭";
            }
            else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                VedioUI.Label_VedioCommentTips.text = "發送一次評論需要消耗" + GlobalClass.HallClass.str_UnBindingTips + "個喇叭"; 
            }
        }
    }
    //绑定UI方法
    void UI_InitScene()
    {
        // All Find paths below are relative to this panel; a missing child returns null and the
        // following Find or GetComponent call on it fails.
        VedioUI.Go_VedioPanel = gameObject;

        VedioUI.PublicVedio = VedioUI.Go_VedioPanel.transform.Find("Vedio/PublicVedio");
        VedioUI.PublicVedioPanel = VedioUI.PublicVedio.transform.Find("PublicVedioPanel/Grid");
        VedioUI.Tg_PublicVedioInfo = VedioUI.PublicVedio.transform.Find("Tg_PublicVedioInfo");

        VedioUI.MyVedio = VedioUI.Go_VedioPanel.transform.Find("Vedio/MyVedio");
        VedioUI.MyVedioPanel = VedioUI.MyVedio.transform.Find("MyVedioPanel/Grid");
        VedioUI.Tg_MyVedioInfo = VedioUI.MyVedio.transform.Find("Tg_MyVedioInfo");

        // The load-more button sits inside the public list's Grid, alongside the rows that
        // CreatPublicVedioData parents there.
        VedioUI.Btn_LoadMorePublicVedio = VedioUI.PublicVedioPanel.transform.Find("Btn_LoadMorePublicVedio");


        VedioUI.Input_Comment = VedioUI.Go_VedioPanel.transform.Find("Comment/Input_Comment").GetComponent<UIInput>();

        VedioUI.CommentPanel = VedioUI.Go_VedioPanel.transform.Find("Comment/CommentPanel/Grid");
        VedioUI.Lb_CommentLabel = VedioUI.CommentPanel.transform.Find("Lb_CommentLabel").GetComponent<UILabel>();
        VedioUI.Lb_CommentLabel.spacingY=4;
        VedioUI.Label_VedioCommentTips = VedioUI.Go_VedioPanel.transform.Find("Comment/Label_VedioCommentTips").GetComponent<UILabel>();

        VedioUI.Tg_MyVedio = VedioUI.Go_VedioPanel.transform.Find("Button/Tg_MyVedio").gameObject;
        VedioUI.Tg_PublicVedio = VedioUI.Go_VedioPanel.transform.Find("Button/Tg_PublicVedio").gameObject;
        VedioUI.Btn_CloseVedio = VedioUI.Go_VedioPanel.transform.Find("Button/Btn_CloseVedio").gameObject;
        VedioUI.Btn_Send = VedioUI.Go_VedioPanel.transform.Find("Button/Btn_Send").gameObject;
        VedioUI.Btn_LoadMoreComment = VedioUI.Go_VedioPanel.transform.Find("Button/Btn_LoadMoreComment").gameObject;
        str_LoadMorePublicVedioText = VedioUI.Btn_LoadMorePublicVedio.transform.Find("Label_224").GetComponent<UILabel>().text;
        str_LoadMoreCommentText = VedioUI.Btn_LoadMoreComment.transform.Find("Label_230").GetComponent<UILabel>().text;

        VedioUI.Label_ShareVedioByPeople = VedioUI.Go_VedioPanel.transform.Find("Label_ShareVedioByPeople").GetComponent<UILabel>();

        VedioUI.TipsPanel = VedioUI.Go_VedioPanel.transform.Find("TipsPanel").gameObject;
        VedioUI.Btn_CloseTips = VedioUI.TipsPanel.transform.Find("Btn_CloseTips").gameObject;
        VedioUI.Btn_OpenShop = VedioUI.TipsPanel.transform.Find("Btn_OpenShop").gameObject;

    }

    //绑定UI事件方法

    void AddButtonEnvent()
    {
        // Some of these handlers are also called directly with null as the argument, so none of
        // them reads the clicked object.
        UIEventListener.Get(VedioUI.Tg_MyVedio).onClick = OnTg_MyVedioClick;
        UIEventListener.Get(VedioUI.Tg_PublicVedio).onClick = OnTg_PublicVedioClick;
        UIEventListener.Get(VedioUI.Btn_CloseVedio).onClick = OnBtn_CloseVedioClick;
        UIEventListener.Get(VedioUI.Btn_Send).onClick = OnBtn_SendClick;
        UIEventListener.Get(VedioUI.Btn_LoadMoreComment).onClick = OnBtn_LoadMoreCommentClick;
        UIEventListener.Get(VedioUI.Btn_LoadMorePublicVedio.gameObject).onClick = OnBtn_LoadMorePublicVedioClick;
        UIEventListener.Get(VedioUI.Btn_CloseTips).onClick = OnBtn_CloseTipsClick;
        UIEventListener.Get(VedioUI.Btn_OpenShop).onClick = OnBtn_OpenShopClick;
        
    }
    public void InitOpenVedioPanel()
    {
        // Reuses the load-more handler to request the next page, which is page 1 at first use or
        // after a close has reset the counter.
        OnBtn_LoadMorePublicVedioClick(null);
        CreatMyVedioData();
        // Saved here so OnBtn_CloseVedioClick can write the level back.
        level = GlobalClass.GameClass.int_level;
    }

        /// <summary>
         /// 加载更多视频按钮
        /// </summary>
        /// <param name="go"></param>
    void OnBtn_LoadMorePublicVedioClick(GameObject go)
    {
        // The 182 request carries the page number; case 182 in OnExtensionResponse then adds rows
        // without removing earlier ones.
        int_Page = int_Page + 1;
        JsonEvent.getInstance().SendJsonMsg("Page", int_Page.ToString(), 182);
    }

    //刷新公共视频列表
    public void RenewPublicVedio()
    {
        // Unlike load-more, the page counter is not advanced: existing rows are destroyed and the
        // current page is requested again, so only that page's rows come back.
        if (PublicVedioList.Count != 0)
        {
            foreach (GameObject go in PublicVedioList)
            {
                Destroy(go);
            }
            PublicVedioList.Clear();
        }
        JsonEvent.getInstance().SendJsonMsg("Page", int_Page.ToString(), 182);
    }

    //关闭视频界面
    void OnBtn_CloseVedioClick(GameObject go)
    {
        VedioUI.Go_VedioPanel.SetActive(false);
        VedioUI.Label_ShareVedioByPeople.gameObject.SetActive(true);
        // Both page counters go back to 0 so the next opening starts from page 1. The load-more
        // buttons are re-enabled with their original text.
        int_CommentPage = 0;
        int_Page = 0;
        VedioUI.Btn_LoadMorePublicVedio.GetComponent<UIButton>().isEnabled = true;
        VedioUI.Btn_LoadMorePublicVedio.transform.Find("Label_224").GetComponent<UILabel>().text = str_LoadMorePublicVedioText;
        VedioUI.Btn_LoadMoreComment.GetComponent<UIButton>().isEnabled = true;
        VedioUI.Btn_LoadMoreComment.transform.Find("Label_230").GetComponent<UILabel>().text = str_LoadMoreCommentText;
        GamePanelController_Phone.gamepanelcontroller.CloseVedioPanel();

        GamePanelController_Phone.gamepanelcontroller.ShowLevel();

        /*清理视频槽*/
        if (MyVedioList.Count != 0)
        {
            foreach (GameObject vedioItem in MyVedioList)
            {
                Destroy(vedioItem);
            }
            MyVedioList.Clear();
        }
        if (PublicVedioList.Count != 0)
        {
            foreach (GameObject vedioItem in PublicVedioList)
            {
                Destroy(vedioItem);
            }
            PublicVedioList.Clear();
        }
        if (GamePanelController_Phone.gamepanelcontroller.GameUI.Go_Slot.activeSelf == true)
        {
            GamePanelController_Phone.gamepanelcontroller.GameUI.Go_Slot.SetActive(false);
        }

        // Score label texts are copied into the last-score fields exactly as they appear on
        // screen.
        GlobalClass.UserInfo.str_Game_lastTotalScore = GamePanelController_Phone.gamepanelcontroller.GameUI.Label_TotalScore.text;
        GlobalClass.UserInfo.str_Game_lastTodayScore = GamePanelController_Phone.gamepanelcontroller.GameUI.Label_TodayScore.text;

        // Restores the level saved in InitOpenVedioPanel, then refreshes the level display.
        GlobalClass.GameClass.int_level = level;
        GamePanelController_Phone.gamepanelcontroller.ShowLevel();
    }


    //视频评论发送按钮
    void OnBtn_SendClick(GameObject go)
    {
        // Both sides are parsed from label and config text; e.g. a cost of 2 with 1 loudspeaker
        // shown opens the tips panel instead of sending. Nothing is deducted here.
        if (int.Parse(GamePanelController_Phone.gamepanelcontroller.GameUI.Label_LoudSpeakerAmount.text)< int.Parse(GlobalClass.HallClass.str_UnBindingTips))
        {
            VedioUI.TipsPanel.SetActive(true);
            //不够 显示提示框
        }
        else
        {
            // Sends the input text with message id 185; the 185 reply resets the comment page and
            // reloads the feed from page 1.
            JsonEvent.getInstance().SendJsonMsg("VedioID", "VedioComments", "666666", VedioUI.Input_Comment.value, 185);
        }
    }

    //视频评论加载更多按钮
    void OnBtn_LoadMoreCommentClick(GameObject go)
    {
        // Each press requests the next comment page; a reply with no records disables this button.
        int_CommentPage = int_CommentPage + 1;
        JsonEvent.getInstance().SendJsonMsg("Page", int_CommentPage.ToString(), 187);
    }
    //视频公共栏按钮
    void OnTg_PublicVedioClick(GameObject go)
    {
        debug.Log("公共视频按钮");
        // The two tabs are shown one at a time; rows in the hidden tab stay alive.
        VedioUI.MyVedio.gameObject.SetActive(false);
        VedioUI.PublicVedio.gameObject.SetActive(true);
    }
    //视频个人按钮
    void OnTg_MyVedioClick(GameObject go)
    {
        debug.Log("个人视频");
        VedioUI.MyVedio.gameObject.SetActive(true);
        VedioUI.PublicVedio.gameObject.SetActive(false);
    }

    /*提示框界面*/
    public void OnBtn_CloseTipsClick(GameObject go)
    {
        VedioUI.TipsPanel.SetActive(false);

    }
    /*提示框界面后往商店跳转*/
    public void OnBtn_OpenShopClick(GameObject go)
    {
        VedioUI.TipsPanel.SetActive(false);
        // Opens the props panel on its game-props tab and fills its labels.
        PropsPanel.PropsUI.Go_PropsPanel.SetActive(true);
        PropsPanel.OnToggle_GamePropsClick(gameObject);
        // The shown value is the total score minus today's score, e.g. labels 500 and 120 give
        // 380.
        PropsPanel.PropsUI.Label_Props_TotalScore.text = (int.Parse(GamePanelController_Phone.gamepanelcontroller.GameUI.Label_TotalScore.text) - int.Parse(GamePanelController_Phone.gamepanelcontroller.GameUI.Label_TodayScore.text)).ToString();
        PropsPanel.PropsUI.Label_Props_NickName.text = GlobalClass.UserInfo.str_UserNickname;
    }
    /// <summary>
    /// 生成公共视频数据
    /// </summary>
    void CreatPublicVedioData()
    {
        // Row count comes from str_VedioInfo_Group, while fields come from four parallel arrays
        // filled in case 182; all must have the same length or indexing throws.
        int int_ListCount = GlobalClass.GameClass.str_VedioInfo_Group.Length;

        for (int i = 0; i < int_ListCount; i++)
        {
            // Clones the template row at its local position; the clone's PublicVedioInfo gets the
            // id and sharer, and its labels get the localized prefixes.
            GameObject obj = (GameObject)Instantiate(VedioUI.Tg_PublicVedioInfo.gameObject, VedioUI.Tg_PublicVedioInfo.transform.localPosition, Quaternion.identity);

            obj.GetComponent<PublicVedioInfo>().str_VedioID = GlobalClass.GameClass.str_VedioID_Group[i];
            obj.GetComponent<PublicVedioInfo>().str_VedioSharer = GlobalClass.GameClass.str_VedioNickName_Group[i];

            if (GlobalClass.GameInfoForConfig.LanguageType=="简体中文")
            {
                obj.transform.Find("Label_NickName").GetComponent<UILabel>().text = "分享者：" + GlobalClass.GameClass.str_VedioNickName_Group[i];
                obj.transform.Find("Label_225").GetComponent<UILabel>().text = "标题：" + GlobalClass.GameClass.str_VedioTitle_Group[i];
                obj.transform.Find("Label_PlayTime").GetComponent<UILabel>().text = "播放次数：" + GlobalClass.GameClass.str_VedioPlayTimes_Group[i];
            }
            else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            {
                obj.transform.Find("Label_NickName").GetComponent<UILabel>().text = "分享者：" + GlobalClass.GameClass.str_VedioNickName_Group[i];
                obj.transform.Find("Label_225").GetComponent<UILabel>().text = "標題：" + GlobalClass.GameClass.str_VedioTitle_Group[i];
                obj.transform.Find("Label_PlayTime").GetComponent<UILabel>().text = "播放次數：" + GlobalClass.GameClass.str_VedioPlayTimes_Group[i];
            }
            
            // Setting parent keeps the clone's world transform, so its local scale is reset to one
            // afterwards to match the template size in the grid.
            obj.transform.parent = VedioUI.PublicVedioPanel;
            obj.transform.localScale = Vector3.one;
            int_PublicVedio++;
            obj.name = (int_PublicVedio + 1000).ToString();
            PublicVedioList.Add(obj);
        }

        VedioUI.PublicVedioPanel.GetComponent<UIGrid>().enabled = true;
    }


    /// <summary>
    /// 生成私人视频数据
    /// </summary>
    void CreatMyVedioData()
    {
        // The value stored under account + "MyVedioKey" is a '&'-separated list of keys, each key
        // holding one saved video's record. Empty parts are dropped, so an empty value yields no
        // rows.
        var str_MyVedioData = SaveDate.GetString(GlobalClass.UserInfo.str_lastUserAccount + "MyVedioKey").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < str_MyVedioData.Length; i++)
        {
            GameObject obj = (GameObject)Instantiate(VedioUI.Tg_MyVedioInfo.gameObject, VedioUI.Tg_MyVedioInfo.transform.localPosition, Quaternion.identity);

            var bb = str_MyVedioData[i];
            // The key and its stored record are handed to the row's MyVedioInfo unchanged.
            var cc = SaveDate.GetString(str_MyVedioData[i]);

            obj.GetComponent<MyVedioInfo>().str_DataKey = bb;
            obj.GetComponent<MyVedioInfo>().str_VedioDate = cc;

            // An empty record leaves Label_Time as in the template. A record with '@' has its
            // second part read as DateTime ticks, so "name@T" shows new DateTime(T). Without '@',
            // an unknown-time text is shown for the two checked languages.
            if (SaveDate.GetString(str_MyVedioData[i]) != string.Empty)
            {
                if (SaveDate.GetString(str_MyVedioData[i]).Contains("@"))
                {
                    string[] str_temp = SaveDate.GetString(str_MyVedioData[i]).Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                    // Needs at least two non-empty parts and a numeric second part, or the index
                    // or long.Parse throws.
                    System.DateTime dt = new System.DateTime(long.Parse(str_temp[1]));
                    obj.transform.Find("Label_Time").GetComponent<UILabel>().text = dt.ToString("MM月dd日 HH:mm:ss");
                }
                else
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        obj.transform.Find("Label_Time").GetComponent<UILabel>().text = "未知时间";
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        obj.transform.Find("Label_Time").GetComponent<UILabel>().text = "未知時間";
                    }
                    
                }
            }
            obj.transform.parent = VedioUI.MyVedioPanel;
            obj.transform.localScale = Vector3.one;
            int_MyVedio++;
            obj.name = (int_MyVedio + 1000).ToString();
            MyVedioList.Add(obj);
        }

        VedioUI.MyVedioPanel.GetComponent<UIGrid>().enabled = true;
    }

    /*解析时间*/
    public string ParseTime(string date)
    {
        // Parses with the current culture, then compares short date strings with today and
        // yesterday; e.g. yesterday at 09:30 renders as the yesterday prefix plus "09:30", and
        // older dates as "M-dd HH:mm".
        DateTime dt=System.DateTime.Parse(date);
        string str_DT = dt.ToShortDateString();
        DateTime dt_today = System.DateTime.Now;
        DateTime dt_yes = System.DateTime.Now.AddDays(-1);
        if (str_DT == dt_today.ToShortDateString())
        {
            return "今天 " + dt.ToString("HH:mm");
        }
        else if (str_DT == dt_yes.ToShortDateString())
        {
            return "昨天 " + dt.ToString("HH:mm");
        }
        else
        {
            return dt.ToString("M-dd HH:mm");
        }
    }

    // 处理事件

    public void OnExtensionResponse(MessageStruct dataObj)
    {
        // Each reply's bytes are decoded to text once. JSON replies for 1531 and 1301 are handled
        // first, then any text containing '%' goes through the id switch below.
        string code = ComClass.ByteToString(dataObj.Data);

        if (dataObj.MainID == 1531)
        {
            // A 1531 notice triggers a 1301 request with the userid it carries, but only while the
            // panel is showing.
            if (this.gameObject.activeSelf)
            {
                LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(code);
                string userid = jsonData["userid"].ToString();
                JsonEvent.getInstance().SendJsonMsg("userid", userid, 1301);//取最后一条评论
            }
        }
        else if (dataObj.MainID == 1301)
        {
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(code);
            string ret = jsonData["ret"].ToString();
            if (ret == "1")
            {
                // The comment is a '#'-separated record: field 3 is the time, fields 1 and 2
                // follow it, and the new line is put before the existing text so it appears on
                // top. Fewer than four non-empty fields makes comment[3] throw.
                string com = jsonData["info"]["comment"].ToString();

                string[] comment = com.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                VedioUI.Lb_CommentLabel.text = "[2cecee](" + ParseTime(comment[3]) + ") " + comment[1] + ":\n[-][ffea00]" + comment[2] + "[-]\n\n\r" + VedioUI.Lb_CommentLabel.text;
            }
            else
            {
                debug.Log("1301 code error");
            }
        }

        // Replies are split on '%' with empty parts removed; data[0] is never read, and data[1]
        // onward hold the fields.
        if (code.Contains("%"))
        {
            string[] data = code.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);

            switch (dataObj.MainID)
            {
                // A negative data[1] marks the end of the list: load-more is disabled and
                // relabeled, yet records in data[2] are still added. E.g. "x%-1%a#b#c#d" disables
                // the button and adds one row.
                case 182:
                    debug.Log("处理182Length" + data.Length);
                    /*加载更多视频按钮*/
                    if (int.Parse(data[1]) < 0)
                    {
                        VedioUI.Btn_LoadMorePublicVedio.GetComponent<UIButton>().isEnabled = false;
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        {
                            VedioUI.Btn_LoadMorePublicVedio.transform.Find("Label_224").GetComponent<UILabel>().text = "已到底部";
                        }
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        {
                            VedioUI.Btn_LoadMorePublicVedio.transform.Find("Label_224").GetComponent<UILabel>().text = "已到底部";
                        }
                    }
                    if (data.Length > 2)
                    {
                        // Records are ';'-separated, and each is split on '#' into id, nickname,
                        // title and play count, stored in the GlobalClass arrays that
                        // CreatPublicVedioData reads. A record with fewer than four non-empty
                        // fields throws.
                        GlobalClass.GameClass.str_VedioInfo_Group = data[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        int int_VedioCount = GlobalClass.GameClass.str_VedioInfo_Group.Length;
                        GlobalClass.GameClass.str_VedioID_Group = new string[int_VedioCount];
                        GlobalClass.GameClass.str_VedioNickName_Group = new string[int_VedioCount];
                        GlobalClass.GameClass.str_VedioTitle_Group = new string[int_VedioCount];
                        GlobalClass.GameClass.str_VedioPlayTimes_Group = new string[int_VedioCount];
                        for (int i = 0; i < int_VedioCount; i++)
                        {
                            string[] str_VedioData = GlobalClass.GameClass.str_VedioInfo_Group[i].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                            GlobalClass.GameClass.str_VedioID_Group[i] = str_VedioData[0];
                            GlobalClass.GameClass.str_VedioNickName_Group[i] = str_VedioData[1];
                            GlobalClass.GameClass.str_VedioTitle_Group[i] = str_VedioData[2];
                            GlobalClass.GameClass.str_VedioPlayTimes_Group[i] = str_VedioData[3];
                        }
                        CreatPublicVedioData();
                    }
                    break;
                case 183:
                    // Hands data[2] to playVedio, where "-1" takes the error branch.
                    playVedio(data[2]);
                    break;
                case 184:
                    // A data[2] of "0" hides the upload panel; in every case data[3] is stored and
                    // the tips flag is raised with cause "67".
                    if (data[2] == "0")
                    {
                        GamePanelController_Phone.gamepanelcontroller.UpLoadingUI.Go_UpLoadingPanel.SetActive(false);
                    }
                    GlobalClass.GameClass.str_VedioReturn = data[3];
                    GamePanelController_Phone.gamepanelcontroller.gameClass.str_errorCause = "67";
                    GamePanelController_Phone.gamepanelcontroller.gameClass.isShowPropsTips = true;
                    break;
                case 185:
                    GlobalClass.GameClass.str_VedioReturn = data[1];
                    GamePanelController_Phone.gamepanelcontroller.gameClass.str_errorCause = "67";
                    GamePanelController_Phone.gamepanelcontroller.gameClass.isShowPropsTips = true;
                    // Setting the page to 0 before calling the load-more handler makes it request
                    // page 1, so the 187 reply clears the label and reloads from the top.
                    int_CommentPage = 0;
                    OnBtn_LoadMoreCommentClick(null);
                    JsonEvent.SendJsonMsg(151);
                    break;
                case 187:
                    // Page 1 replaces the feed; later pages are added below the existing lines.
                    if (int_CommentPage == 1)
                    {
                        VedioUI.Lb_CommentLabel.text = string.Empty;
                    }
                    // A reply with no data[2] means no more comments: the button is disabled and
                    // relabeled until a close restores it.
                    if (data.Length > 2)
                    {
                        string[] VedioComments = data[2].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        int int_CommentCount = VedioComments.Length;
                        debug.Log(int_CommentCount);
                        for (int i = 0; i < int_CommentCount; i++)
                        {
                            string[] str_VedioCommentsData = VedioComments[i].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                            // Same line format as the 1301 case, but added at the bottom instead
                            // of the top.
                            VedioUI.Lb_CommentLabel.text = VedioUI.Lb_CommentLabel.text + "[2cecee](" + ParseTime(str_VedioCommentsData[3]) + ") " + str_VedioCommentsData[1] + ":\n[-][ffea00]" + str_VedioCommentsData[2] + "[-]\n\n\r";
                        }

                    }
                    else
                    {
                        VedioUI.Btn_LoadMoreComment.GetComponent<UIButton>().isEnabled = false;
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        {
                            VedioUI.Btn_LoadMoreComment.transform.Find("Label_230").GetComponent<UILabel>().text = "已到底部";
                        }
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        {
                            VedioUI.Btn_LoadMoreComment.transform.Find("Label_230").GetComponent<UILabel>().text = "已到底部";
                        }
                    }
                    break;
            }


        }
    }
    public void playVedio(string vedio)
    {
        // "-1" sets error cause "65" and raises the tips flag; any other value is stored as the
        // public video data with isPlayPublicVedio set.
        if (vedio == "-1")
        {
            GamePanelController_Phone.gamepanelcontroller.gameClass.str_errorCause = "65";
            GamePanelController_Phone.gamepanelcontroller.gameClass.isShowPropsTips = true;
        }
        else
        {
            GlobalClass.GameClass.str_PublicVedioDataBy102 = vedio;
            GlobalClass.GameClass.isPlayPublicVedio = true;
        }

    }

}
