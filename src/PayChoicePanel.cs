/*
 * Builds the payment-method chooser. The PayWay config value packs which buttons to show and which
 * ButtonSetting entry each one uses. The JSON resource JsonSetting/BtnPayType holds the button
 * counts, labels, icons and plugin types. Awake caches the panel and its three Btn_PayClick slots
 * in the static PayChoiceUI, then ShowPayButtonEvent loads the JSON and ShowPayButton decodes
 * PayWay and wires the buttons. A click stores the plugin event in the static sendPlugins and
 * calls payClick, which requests a payment from the web service and forwards the returned string
 * to PluginsSDK.
 */
using UnityEngine;

public class PayChoicePanel : MonoBehaviour
{
    //支付按钮列表
    // 返回Json字符串资源:资源中修改
    #region/*变量*/

    public static PayChoicePanel payChoicePanel;


    /// <summary>
    /// When true, payClick skips the web service and reports a cancelled payment to
    /// GlobalPanel.PayOver.
    /// </summary>
    public bool isTestMode = false;
    public static bool isOpenPayShowError;

    LitJson.JsonData JDataOut;

    int payWay;
    /// <summary>
    /// Number of buttons ShowPayButton enabled; OnEnable treats 0 or less as having no choice to
    /// offer.
    /// </summary>
    private int iShowBtn;

    /// <summary>
    /// For each of the three button slots, src holds the ButtonSetting index that ShowPayButton
    /// decodes from PayWay.
    /// </summary>
    byte[] src;
    byte[] ibtncolor;
    byte[] type;
    private string PayID;
    #endregion
    static GlobalPanel.ServiceBallCall ts;

    public static UIElement_Phone.PayChoiceElement PayChoiceUI;
    /// <summary>
    /// Indexed by a button's slot number or by its BtnPayType, so those values must stay within
    /// these four entries.
    /// </summary>
    static PluginsSDK.PluginsEvent[] SendPlugins = {
                                               PluginsSDK.PluginsEvent.PAY_ALIPAY,
                                               PluginsSDK.PluginsEvent.PAY_BAIDUPAY,
                                               PluginsSDK.PluginsEvent.PAY_360PAY,
                                               PluginsSDK.PluginsEvent.PAY_HEPAY
                                           };//发送给插件的事件
    /// <summary>
    /// Static so that the static WebServicePayMsg sends with the plugin event chosen last.
    /// </summary>
    static PluginsSDK.PluginsEvent sendPlugins = PluginsSDK.PluginsEvent.PAY_ALIPAY;//默认：支付宝

    void Awake()
    {
        payChoicePanel = this;
        PayChoiceUI.PayChoicePanel = this.gameObject;
        // The panel starts hidden, and every button is disabled until ShowPayButton turns on the
        // ones that PayWay selects.
        PayChoiceUI.PayChoicePanel.SetActive(false);
        PayChoiceUI.Btn_ClosePayChoicePanel = GameUtility.UItool.FindDeepChild(PayChoiceUI.PayChoicePanel, "Btn_ClosePayChoicePanel").gameObject;
        UIEventListener.Get(PayChoiceUI.Btn_ClosePayChoicePanel).onClick = OnBtn_ClosePayChoicePanelClick;
        PayChoiceUI.Btn_PayClick = new GameObject[3];
        // Slots are looked up by the names Btn_PayClick0 to Btn_PayClick2 anywhere under the
        // panel.
        for (int i = 0; i < 3; i++)
        {
            PayChoiceUI.Btn_PayClick[i] = GameUtility.UItool.FindDeepChild(PayChoiceUI.PayChoicePanel, "Btn_PayClick" + i).gameObject;
            PayChoiceUI.Btn_PayClick[i].SetActive(false);
        }
        // Must follow the slot lookup above, because ShowPayButton enables and wires those slots.
        ShowPayButtonEvent(GlobalClass.GameInfoForConfig.PayWay);
    }
    /// <summary>
    /// 刷新显示事件
    /// </summary>
    /// <param name="iPayWay"></param>
    public void ShowPayButtonEvent(int iPayWay)
    {
        // The resource is read on every call. JDataOut must be set before ShowPayButton runs,
        // because ShowPayButton reads it.
        TextAsset jsonFile = Resources.Load("JsonSetting/BtnPayType") as TextAsset;
        debug.Log("支付按钮==" + jsonFile.ToString());
        LitJson.JsonData JDataBtn = LitJson.JsonMapper.ToObject(jsonFile.ToString());
        JDataOut = JDataBtn;
        payWay = iPayWay;
        iShowBtn = this.ShowPayButton(iPayWay);
    }

    /// <summary>
    /// Sets the tip text for the two supported languages. It then relabels the first iShowBtn slots
    /// by their index i, using src[i].
    /// </summary>
    public void ReFresh()
    {
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
            this.transform.FindChild("Label_Tips").GetComponent<UILabel>().text = "请选择支付方式";
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
            this.transform.FindChild("Label_Tips").GetComponent<UILabel>().text = "請選擇支付方式";

        if (JDataOut == null)
            return;

        for (int i = 0; i < iShowBtn; i++)
        {
            if (PayChoiceUI.Btn_PayClick != null)
            {
                // A BtnName containing "None" hides the label. Otherwise the text before '#' is
                // used for "简体中文" and the text after it for "繁体中文".
                if (JDataOut["ButtonSetting"][src[i]]["BtnName"].ToJson().Contains("None"))
                {
                    GameUtility.UItool.FindDeepChild(PayChoiceUI.Btn_PayClick[i], "PayLabel").gameObject.SetActive(false);
                }
                else  //支付按钮名字    
                {
                    string myLable = string.Empty;
                    string[] lanauges2 = JDataOut["ButtonSetting"][src[i]]["BtnName"].ToString().Split(new char[] { '#' });

                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文") //简体
                        myLable = lanauges2[0];
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文") //繁体
                        myLable = lanauges2[1];

                    GameUtility.UItool.FindDeepChild<UILabel>(PayChoiceUI.Btn_PayClick[i], "PayLabel").text = myLable;
                }
            }

        }
    }

    void OnEnable()
    {
        debug.Log("OnEnable " + iShowBtn);
        UIMgr.GetInstance().SetPanelDepth(gameObject);
        // With no button to show, payment starts at once with pay type 0, and the panel closes.
        if (iShowBtn <= 0)
        {
            payClick(0);
            OnBtn_ClosePayChoicePanelClick(null);
        }
        else
        {
            ReFresh();
        }
    }
    /// <summary>
    /// 显示支付按钮
    /// </summary>
    public int ShowPayButton(int iBtnColor)
    {
        debug.Log("iBtnColor__" + iBtnColor);

        // Decodes iBtnColor byte by byte. Bits 24–31, 16–23 and 8–15 give the ButtonSetting index
        // for slots 2, 1 and 0, and the low three bits pick the ButtonNum layout. For example,
        // 0x02010005 gives src = {0, 1, 2} and layout 5. The method returns the layout's
        // showBtnNum.
        src = new byte[3];
        ibtncolor = new byte[1];

        src[2] = (byte)((iBtnColor >> 24) & 0xFF);
        src[1] = (byte)((iBtnColor >> 16) & 0xFF);
        src[0] = (byte)((iBtnColor >> 8) & 0xFF);
        ibtncolor[0] = (byte)(iBtnColor & 0xFF);

        type = new byte[1];
        type[0] = (byte)(ibtncolor[0] & 0x07);

        debug.Log("type[0]==" + type[0]);

        debug.Log(JDataOut["ButtonNum"][type[0]]["showBtnNum"].ToString());
        int showBtnNum = int.Parse(JDataOut["ButtonNum"][type[0]]["showBtnNum"].ToString());
        for (int i = 0; i < PayChoiceUI.Btn_PayClick.Length; i++)
            PayChoiceUI.Btn_PayClick[i].SetActive(false);
        // The entries showBtn0, showBtn1 and so on give slot numbers that index both Btn_PayClick
        // and src, so each must be 0 to 2.
        for (int i = 0; i < showBtnNum; i++)
        {
            int bt = int.Parse(JDataOut["ButtonNum"][type[0]]["showBtn" + i].ToString());
            debug.Log("ShowPayButton " + bt);
            PayChoiceUI.Btn_PayClick[bt].SetActive(true);

            if (JDataOut["ButtonSetting"][src[bt]]["BtnName"].ToJson().Contains("None"))
            {
                GameUtility.UItool.FindDeepChild(PayChoiceUI.Btn_PayClick[bt], "PayLabel").gameObject.SetActive(false);
            }
            else  //支付按钮名字
            {
                string myLable = string.Empty;
                string[] lanauges2 = JDataOut["ButtonSetting"][src[bt]]["BtnName"].ToString().Split(new char[] { '#' });

                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文") //简体
                    myLable = lanauges2[0];
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文") //繁体
                    myLable = lanauges2[1];

                GameUtility.UItool.FindDeepChild<UILabel>(PayChoiceUI.Btn_PayClick[bt], "PayLabel").text = myLable;
            }

            if (JDataOut["ButtonSetting"][src[bt]]["BtnIcom"].ToJson().Contains("None"))
            {
                GameUtility.UItool.FindDeepChild(PayChoiceUI.Btn_PayClick[bt], "PayIcon").gameObject.SetActive(false);
            }
            else
            {
                GameUtility.UItool.FindDeepChild<UISprite>(PayChoiceUI.Btn_PayClick[bt], "PayIcon").spriteName = JDataOut["ButtonSetting"][src[bt]]["BtnIcom"].ToString();
            }

            // Without a BtnPayType, the slot number picks the plugin event and the pay type sent
            // is slot + 1. With one, that number is used instead: BtnPayType 2 sends
            // SendPlugins[2] with pay type 3.
            if (!JDataOut["ButtonSetting"][src[bt]].Keys.Contains("BtnPayType") ||
                JDataOut["ButtonSetting"][src[bt]]["BtnPayType"].ToString().Equals(string.Empty))
            {
                UIEventListener.Get(PayChoiceUI.Btn_PayClick[bt]).onClick = (GameObject go) =>
                {
                    sendPlugins = PayChoicePanel.SendPlugins[bt];
                    payClick(bt + 1);
                };
            }
            else
            {
                int typs = int.Parse(JDataOut["ButtonSetting"][src[bt]]["BtnPayType"].ToString());
                UIEventListener.Get(PayChoiceUI.Btn_PayClick[bt]).onClick = (GameObject go) =>
                {
                    sendPlugins = PayChoicePanel.SendPlugins[typs];
                    payClick(typs + 1);
                };
            }
        }

        return showBtnNum;
    }


    /// <summary>
    /// Clearing both flags stops a later payClick from reusing a purchase that was closed without
    /// paying.
    /// </summary>
    void OnBtn_ClosePayChoicePanelClick(GameObject _go)
    {
        PayChoiceUI.PayChoicePanel.SetActive(false);
        GlobalClass.GameClass.isBuyScore = false;
        GlobalClass.GameClass.isBuyVip = false;
    }

    /// <summary>
    /// Only writes a log line, as do the WeChat, Iappy and AnySDK handlers at the end of the class.
    /// </summary>
    void OnBtn_ClickPay()
    {
        debug.Log("OnBtn_ClickPay");
    }

    /// <summary>
    /// getData is the pay type passed to the web service. If both flags are set, the VIP id wins
    /// because it is checked last; if neither is set, PayID keeps its previous value. The callback
    /// stores the returned string in GlobalPanel.str_substring and then hands it to the plugin.
    /// </summary>
    void payClick(int getData)
    {
        debug.Log("payClick " + getData);
        if (isTestMode)
        {
            GameObject.Find("GlobalPanel").GetComponent<GlobalPanel>().PayOver("{\"Code\":-3,\"message\":\"支付取消\"}");
            return;
        }
        if (GlobalClass.GameClass.isBuyScore)
        {
            GlobalClass.GameClass.isBuyScore = false;
            PayID = GlobalClass.GameClass.str_ScoreIDindex;
        }
        if (GlobalClass.GameClass.isBuyVip)
        {
            GlobalClass.GameClass.isBuyVip = false;
            PayID = GlobalClass.TaskClass.str_VIPID;
        }
        LodingPanel.GetInstance().SetDepth(8001);
        LodingPanel.GetInstance().ShowLoding("加载中...", 30);
        SendMsgForWebService.SendPayAndroid(PayID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, getData, str =>
        {
            debug.Log("new订单号：" + str);
            GlobalPanel.str_substring = str;
            PluginsSDK.SendPayInfo(sendPlugins, GlobalPanel.str_substring);//发送给插件
        }
         );

    }
    //支付宝
    void OnBtn_AliPayClick()
    {
        debug.Log("支付宝");
        PayChoiceUI.PayChoicePanel.SetActive(false);
        // Sends the request with pay type 0 and no callback, so no plugin call follows from here.
        if (GlobalClass.GameClass.isBuyScore)
        {
            GlobalClass.GameClass.isBuyScore = false;
            //		调用web服务接口
            SendMsgForWebService.SendPayAndroid(GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, 0, null);
        }
        if (GlobalClass.GameClass.isBuyVip)
        {
            GlobalClass.GameClass.isBuyVip = false;
            //		调用web服务接口
            SendMsgForWebService.SendPayAndroid(GlobalClass.TaskClass.str_VIPID, GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount, 0, null);
        }
    }

    /// <summary>
    /// Does the same forwarding as payClick's callback, using whichever plugin event was chosen
    /// last.
    /// </summary>
    public static void WebServicePayMsg(string str)
    {
        debug.Log("订单号：" + str);
        GlobalPanel.str_substring = str;
        PluginsSDK.SendPayInfo(sendPlugins, GlobalPanel.str_substring);//发送给插件
    }
    //微信
    void OnBtn_WeChatLoginClick()
    {
        debug.Log("微信支付");
    }
    //爱贝
    void OnBtn_IappyClick()
    {
        debug.Log("爱贝支付");
    }
    void OnBtn_PayByAnySDKClick()
    {
        debug.Log("点击支付");
    }

}
