/*
 * Identity verification form. OK reads the name and ID number from display labels, rejects empty
 * values or a name outside 1–12 Latin or CJK characters, and sends message 1022 with the ID number
 * only. The reply reaches HandleEvent. With ret "1" the code records the binding, derives whether
 * the user is of legal age and shows a dialog that carries the stored callback. On any other
 * result it shows a reason looked up from the server's code. Both outcomes then broadcast
 * "BindingIDMsg", and Close removes the panel from its window.
 */
using Client.UIScript;
using DiceGame;
using LitJson;
using SocketClass;
using System.Text.RegularExpressions;
using UnityEngine;

internal class Panel_IDAuthenticat : Client.UIScript.UIPanel
{
    #region UI info

    public class UIInfo
    {
        public UIItem ID_Number;
        public UIItem ID_Name;
    }

    private struct Button
    {
        public const string Btn_IDauthenticat_OK = "Btn_IDauthenticat_OK";
        public const string Btn_IDauthenticat_Close = "Btn_IDauthenticat_Close";
    }

    #endregion

    /// <summary>
    /// Set by Show(callback) and passed only to the success dialogs; the failure dialog gets no
    /// callback.
    /// </summary>
    public ArgCallback _argCallBack;

    private UIInfo uiInfo = new UIInfo();
    public Panel_IDAuthenticat(UIBaseWindow window, string path = "")
        : base(window, path)
    {
        GameObjectExtend.AssignAssetsInChildren<UIInfo>(View, uiInfo);
        GameObjectExtend.SetOnClickListener(this.View, delegate(GameObject btn)
        {
            switch (btn.name)
            {
                case Button.Btn_IDauthenticat_OK:
                    this.Btn_IDauthenticatOK_Handler();
                    break;
                case Button.Btn_IDauthenticat_Close:
                    this.Btn_IDauthenticatClose_Handler();
                    break;
            }
        });
    }
    /// <summary>
    /// Only stores the callback for a later success dialog.
    /// </summary>
    public void Show(ArgCallback callback = null)
    {
        _argCallBack = callback;
    }

    #region register listener

    protected override void RegisterListen()
    {
        Singleton<EventMgr>.Instance.AddListener(this, ((int)DiceMessage.MESSAGE_1022).ToString());
    }

    protected override void RemoveListen()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, ((int)DiceMessage.MESSAGE_1022).ToString());
    }

    #endregion

    #region handle event

    public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    { 
        MessageStruct t_ms = (MessageStruct)eventData1;
        string mjson = ComClass.ByteToString(t_ms.Data);
        debug.Log(GetType().Name + ": " + mjson);

        JsonData jd = JsonMapper.ToObject(mjson);

        int code = int.Parse(jd["code"].ToString());
        if (code == (int)DiceMessage.MESSAGE_1022)
        {
            Msg_1022_Handler(jd);
        }

        // Returns true whatever the code was.
        return true;
    }

    private void Msg_1022_Handler(JsonData jsonData)
    {
        string ret = jsonData["ret"].ToString();

        // 认证成功
        if (ret == "1")
        {
            // 修改UI
            GlobalClass.HallClass.bIDSecurity_Binding = true;

            // 认证成功读取是否未成年字段
            int recommendAge = int.Parse(jsonData["info"]["age"].ToString());
            // Any age under 18 counts as not legal, so 17 gives false and 18 gives true; int.Parse
            // throws if "age" is not numeric.
            GlobalClass.HallClass.bAgeLegal = (recommendAge < 18 ? false : true);
            if (!GlobalClass.HallClass.bAgeLegal)
            {
                Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, "由于您未达到18周岁，按照政策要求将受到防沉迷限制。", 0, 1, _argCallBack);
            }
            else
            {
                Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, "认证成功!", 0, 1, _argCallBack);
            }
        }
        else
        {
            GlobalClass.HallClass.bIDSecurity_Binding = false;
            // The failure reason code is turned into display text by GlobalTips.GetDescription.
            string reasonType = jsonData["info"]["reasonType"].ToString();
            string reason = GlobalTips.GetDescription(reasonType);
            Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, reason, 2, 0);
        }

        // Broadcast after both branches so that listeners can react to the new binding state
        // either way.
        Singleton<EventMgr>.Instance.SendEvent("BindingIDMsg", null);
    }

    #endregion

    #region button event handler
    private void Btn_IDauthenticatOK_Handler()
    {
        // Values come from the text of display labels under the input items.
        string number = uiInfo.ID_Number.Content.transform.FindChild("Lb_showNumberLabel").GetComponent<UILabel>().text;
        string name = uiInfo.ID_Name.Content.transform.FindChild("Lb_showNameLabel").GetComponent<UILabel>().text;
        if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(name))
        {
            Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, "姓名或身份证号码不能为空", 2, 0);
            return;
        }

        // 姓名校验
        Regex reg = new Regex(@"^[A-Za-z\u4e00-\u9fa5]{1,12}$");
        if (!reg.IsMatch(name))
        {
            Window.GetUIPanel<Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/").SetTipsPanel(null, "请输入真实姓名", 2, 0);
            return;
        }
        
        // Only the ID number is sent; the name is checked here but not included.
        JsonEvent.getInstance().SendJsonMsg("id",number, (int)DiceMessage.MESSAGE_1022);
    }

    private void Btn_IDauthenticatClose_Handler()
    {
        // Removes the panel from the window rather than only hiding it.
        Window.RemovePanel(this);
    }
    #endregion
}
