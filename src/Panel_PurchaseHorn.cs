/*
 * Drives a dialog for buying a prop with points. The caller sets the player's balance with
 * setTotalAmount and the icon with setImg. Show then resets the widgets, hooks the slider and
 * fills in the price, the balance and the largest count allowed. The add, minus and slider
 * handlers keep the count between 1 and maxNum and mirror it into the total-price label.
 * Confirming sends the count through JsonEvent under id 152, and HandleEvent routes the id-152
 * reply to buyPropsCB, which hides the panel on success.
 */
using System;
using UnityEngine;
using LitJson;
using Client.UIScript;

internal class Panel_PurchaseHorn : Client.UIScript.UIPanel
{
    public enum goodsType
    {
        LoudSpeaker = 0,
        LuckCard = 1,
    }

    /// <summary>
    /// Widget references, filled by View.AssignAssetsInChildren in the constructor before any click
    /// handler can run.
    /// </summary>
    public class UIInfo
    {
        public UIItem buy_NUmber; // 购买的数量
        public UIItem Price_NUmber; // 单价
        public UIItem Total_NUmber; // 总价
        public UIItem my_NUmber; // 我的
        public UIItem Slider_Count; // 滑动条
        public GameObject Btn_Addcount;
        public GameObject Btn_Minuscount;
        
        public UIItem Nane_Label;
        public UIItem icon_tex;
    }
    

    UIInfo uiInfo = new UIInfo();
    //---数量---
    int CurrentNum;//当前数量  
    int TotalMoney;//总价  
    int perPrice;
    /// <summary>
    /// Upper bound of the count, set in initData as balance divided by unit price and capped at
    /// 100. A value of 0 means one item costs more than the balance, and 1 leaves nothing to
    /// adjust.
    /// </summary>
    int maxNum = 0;
    
    /// <summary>
    /// Names of the clickable child objects. The click listener matches btn.name against them, so
    /// renaming an object in the scene disconnects its handler.
    /// </summary>
    private struct Button
    {
        public const string Btn_CloseSetting = "Btn_CloseSetting";
        public const string Btn_Addcount = "Btn_Addcount";
        public const string Btn_Minuscount = "Btn_Minuscount";
        public const string Btn_cancel = "Btn_cancel";
        public const string Btn_Sure = "Btn_Sure";

    }

    public Panel_PurchaseHorn(UIBaseWindow window, string path = "") : base(window, path)
    {
        this.View.AssignAssetsInChildren(uiInfo);
        // A single listener serves every button, and a name not listed below is ignored.
        this.View.SetOnClickListener((GameObject btn) =>

             {
                 switch (btn.name)
                 {
                     case Button.Btn_CloseSetting:
                         CloseBtnHandler();
                         break;
                     case Button.Btn_Addcount:
                         {
                             AddBtnHandler();
                         }
                         break;
                     case Button.Btn_Minuscount:
                         {
                             MinusBtnHandler();
                         }
                         break;
                     case Button.Btn_cancel:
                         CloseBtnHandler();
                         break;
                     case Button.Btn_Sure:
                         {
                             SureBtnHandler();
                         }
                         break;

                 }
             });
    }

    protected override void RegisterListen()
    {
        Singleton<EventMgr>.Instance.AddListener(this, 152.ToString());
    }

    protected override void RemoveListen()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, 152.ToString());
    }

    public override bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        // The cast expects eventData1 to be a SocketClass.MessageStruct, the payload of the id-152
        // messages registered for in RegisterListen.
        SocketClass.MessageStruct killMessage = (SocketClass.MessageStruct)eventData1;
        string data = ComClass.ByteToString(killMessage.Data);
        debug.Log(this.GetType().Name + ": " + data);
        switch (killMessage.MainID)
        {
            case 152:
                //购买道具的回调
                buyPropsCB(data);
                break;

        }
        return false;
    }


    private void CloseBtnHandler()
    {
        this.Hide();
    }

    /// <summary>
    /// The count is read back from the label rather than from CurrentNum. With maxNum 5 and label 3
    /// it becomes 4, and the slider is set to (4-1)/(5-1) = 0.75. The early return for maxNum 0 or
    /// 1 also avoids dividing by maxNum - 1 = 0.
    /// </summary>
    private void AddBtnHandler()
    {
        if (maxNum == 0 || maxNum == 1)
        {
            uiInfo.buy_NUmber.label.text = maxNum + "";
            return;
        }

        CurrentNum = int.Parse(uiInfo.buy_NUmber.label.text);
        CurrentNum++;

        if (CurrentNum > maxNum)
            CurrentNum = maxNum;

        setBuyNum(CurrentNum);
        uiInfo.Slider_Count.value = (float)(CurrentNum - 1) / (float)(maxNum - 1);

    }

    private void MinusBtnHandler()
    {
        if (maxNum == 0 || maxNum == 1)
        {
            uiInfo.buy_NUmber.label.text = maxNum + "";
            return;
        }

        CurrentNum = int.Parse(uiInfo.buy_NUmber.label.text);
        CurrentNum--;

        // Floors at 1, so once maxNum is at least 2 the minus button never brings the count to 0.
        if (CurrentNum < 1)
            CurrentNum = 1;

        setBuyNum(CurrentNum);
        uiInfo.Slider_Count.value = (float)(CurrentNum - 1) / (float)(maxNum - 1);

    }


    /// <summary>
    /// Inverse of the slider formula in the button handlers: count = 1 + round(value × (maxNum -
    /// 1)). With maxNum 8 and value 0.3 it gives 1 + round(2.1) = 3.
    /// </summary>
    public void ControllerCount()
    {
        if (maxNum == 0 || maxNum == 1)
        {
            uiInfo.buy_NUmber.label.text = maxNum + "";
            setBuyNum(maxNum);
            return;
        }

        setBuyNum((int)(1 + UnityEngine.Mathf.Round(uiInfo.Slider_Count.value * (maxNum - 1))));
    }

    /// <summary>
    /// The total is the unit price parsed from Price_NUmber's label times num, so initData must
    /// write the price before the first call. With num 0 the total shows 0.
    /// </summary>
    private void setBuyNum(int num)
    {
        uiInfo.buy_NUmber.label.text = "" + num;
        uiInfo.Total_NUmber.label.text = (int.Parse(uiInfo.Price_NUmber.label.text) * num) + "";
    }

    /// <summary>
    /// Sends the props id index and the count label's text. The reply comes back under id 152, the
    /// same id RegisterListen listens on, and HandleEvent passes it to buyPropsCB.
    /// </summary>
    private void SureBtnHandler()
    {
        if (maxNum == 0)
        {
            TipsPanel.tipsPanel.SetTipsPanel((System.Object)TipsPanel.TipsEnum.ID2010, 1f, 0, "点数不足", null, null, null);
            return;
        }
        JsonEvent.getInstance().SendJsonMsg("PropsID", "Account",
            GlobalClass.GameClass.str_PropsIDindex, uiInfo.buy_NUmber.label.text,
            152);

    }

    public Panel_PurchaseHorn setTotalAmount(int sum)
    {
        TotalMoney = sum;
        return this;
    }

    /// <summary>
    /// Returns this so that it can be chained with setTotalAmount before Show. Any type other than
    /// the two listed shows the luck-card image.
    /// </summary>
    public Panel_PurchaseHorn setImg(goodsType type)
    {
        switch (type)
        {
            case goodsType.LoudSpeaker:
                uiInfo.icon_tex.spriteName = "LoudSpeaker02";
                uiInfo.Nane_Label.text = "喇叭";
                break;
            case goodsType.LuckCard:
                uiInfo.icon_tex.spriteName = "LuckCard02";
                uiInfo.Nane_Label.text = "手气卡";
                break;
            default:
                uiInfo.icon_tex.spriteName = "LuckCard02";
                uiInfo.Nane_Label.text = "手气卡";
                break;
        }
        return this;
    }


    /// <summary>
    /// clearData must run before initData so the slider sits at 0 when initData calls
    /// ControllerCount, which makes the starting count 1. The ControllerCount delegate is added to
    /// onChange on every Show.
    /// </summary>
    public override void Show()
    {
        base.Show();

        //清理界面
        clearData();

        //滑动事件：回调
        EventDelegate ed = new EventDelegate(ControllerCount);
        uiInfo.Slider_Count.slider.onChange.Add(ed);
        
        //数据初始化
        initData();

    }

    public void clearData()
    {
        uiInfo.buy_NUmber.label.text = "0";
        uiInfo.Price_NUmber.label.text = "0";
        uiInfo.Total_NUmber.label.text = "0";
        uiInfo.my_NUmber.label.text = "0";
        uiInfo.Slider_Count.slider.value = 0f;
        uiInfo.Btn_Addcount.GetComponent<UIButton>().isEnabled = true;
        uiInfo.Btn_Minuscount.GetComponent<UIButton>().isEnabled = true;
        uiInfo.Slider_Count.slider.enabled = true;
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    void initData()
    {
        uiInfo.Price_NUmber.label.text = GlobalClass.GameClass.double_PropsPrices.ToString();
        uiInfo.my_NUmber.label.text = ""+TotalMoney;
        
        //单价
        perPrice = (int)GlobalClass.GameClass.double_PropsPrices;
        // Integer division rounds down: a balance of 250 at price 30 gives 8, and a balance of
        // 5000 at price 10 gives 500, which the next line caps at 100. initData reads TotalMoney,
        // so setTotalAmount has to be called before Show.
        int sum = TotalMoney / perPrice;
        //最多只支持100个购买
        maxNum = sum > 100 ? 100 : sum;
        
        ControllerCount();

        // With no range to choose from, the buttons and slider are disabled; clearData turns them
        // back on at the next Show.
        if (maxNum == 0 || maxNum == 1)
        {
            uiInfo.Btn_Addcount.GetComponent<UIButton>().isEnabled = false;
            uiInfo.Btn_Minuscount.GetComponent<UIButton>().isEnabled = false;
            uiInfo.Slider_Count.slider.enabled = false;
        }

        if (maxNum == 0)
        {
            TipsPanel.tipsPanel.SetTipsPanel((System.Object)TipsPanel.TipsEnum.ID2010, 1f, 0, "点数不足", null, null, null);
        }
    }

    /// <summary>
    /// 购买道具的回调
    /// </summary>
    /// <param name="str"></param>
    void buyPropsCB(string str)
    {
        // The reply is a '%'-separated string with empty fields dropped. A fifth field of "0"
        // hides the dialog, and any other value leaves it open. needUpdate is set only when the
        // phone game panel controller exists.
        string[] strg = str.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);

        if (strg[4] == "0") //购买成功
        {
            this.Hide();
            if (GamePanelController_Phone.gamepanelcontroller != null)
            {
                GamePanelController_Phone.gamepanelcontroller.needUpdate = true;
            }
        }
    }
}
