/*
 * Shows and dismisses the game panel's timed tip messages, driven by a code string in
 * gameClass.str_errorCause, and fills two help labels with rule text in simplified or traditional
 * Chinese. A caller sets the code (and for admin messages the message text), shows
 * TipsUI.TipsPanel, sets gameClass.isshowTip and starts ShowTip. ShowTip picks the label text for
 * the code, waits three seconds and starts HideTip, which closes the panel or follows up on the
 * code and then clears isshowTip. OnAdminMessage is one such caller. Language choice compares
 * GlobalClass.GameInfoForConfig.LanguageType against two literal strings, and any other value
 * leaves labels unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public partial class GamePanelController_Phone : MonoBehaviour, IEventListener
{

    #region Coroutine
    //携程--显示提示信息
    private IEnumerator ShowTip()
    {
        // ShowTip runs as a coroutine started by name and yields once, so the checks below run on
        // the next frame rather than inside the StartCoroutine call. The if/else chain then
        // matches str_errorCause as an exact string, so a value such as "01" matches nothing, and
        // only the wait and HideTip follow.
        yield return null;
        // When isshowTip is false no text or button changes are made, but the three-second wait
        // and HideTip still run, so HideTip's branch for the current code executes anyway and then
        // clears isshowTip.
        if(gameClass.isshowTip)
        {
            // f_publicTime at zero together with auto play turns trusteeship off through the same
            // handler as its cancel button. OnAdminMessage sets f_publicTime to 0 just before
            // starting this coroutine, so for admin messages the first half of this test is
            // prepared in advance.
            if (gameClass.f_publicTime == 0 && gameClass.isAutoPay == true)
            {
                // The cancel handler is called directly, with this panel's gameObject passed in
                // place of a clicked button.
                OnBtn_TrusteeshipCancelClick(gameObject);
            }

            // Code "1" shows the confirm button and disables the make-sure and trusteeship
            // buttons. HideTip's branch for "1" only clears the two auto play flags and does not
            // hide the panel, so the tip stays visible after the three seconds.
            if (gameClass.str_errorCause == "1")                //余额不足
            {
                // The confirm button is switched on only for codes "1", "2" and "3"; every other
                // code leaves it in whatever state it already had.
                TipsUI.Btn_TipsSure.SetActive(true);
                // With bShowShop set the text also asks the player to top up; without it the text
                // only reports the low balance.
                if (GlobalClass.SDKType.bShowShop)
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        TipsUI.Label_Tips.text = "您余额不足，请充值！";
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        TipsUI.Label_Tips.text = "您余額不足，請充值！";
                    }
                }
                else
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        TipsUI.Label_Tips.text = "您余额不足！";
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        TipsUI.Label_Tips.text = "您余額不足！";
                    }
                }

                // HideTip's branch for "1" does not re-enable these two buttons.
                GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = false;
                GameUI.Btn_Trusteeship.GetComponent<UIButton>().isEnabled = false;
            }
            else if (gameClass.str_errorCause == "2")           //socket状态 == 1连接；断开操作按钮
            {
                // Codes "2" and "3" raise the tip panel's UIPanel depth to the value returned by
                // UpDateCurrentLayerNum, and NGUI draws panels with a higher depth on top of lower
                // ones. In HideTip both codes call GameBtnDisPlay and clear auto play without
                // hiding the panel.
                TipsUI.TipsPanel.GetComponent<UIPanel>().depth = UIMgr.GetInstance().UpDateCurrentLayerNum(); ;
                TipsUI.Btn_TipsSure.SetActive(true);
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "您已断线，请重新登录！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "您已斷線，請重新登錄！";
                }
            }
            else if (gameClass.str_errorCause == "3")           //超时  --> 断开连接
            {
                // The timeout code gets the same raised depth, disconnect text and confirm button
                // as code "2".
                TipsUI.TipsPanel.GetComponent<UIPanel>().depth = UIMgr.GetInstance().UpDateCurrentLayerNum(); ;
                TipsUI.Btn_TipsSure.SetActive(true);
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "您已断线，请重新登录！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "您已斷線，請重新登錄！";
                }
            }
            else if (gameClass.str_errorCause == "4")           //正在加载中....
            {
                // Code "4" has no branch of its own in HideTip, so it reaches HideTip's final else
                // and the panel is hidden after three seconds.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "正在加载中...";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "正在加載中...";
                }
            }
            else if (gameClass.str_errorCause == "7")  //admin提示信息
            {
                // Code "7" shows str_adminMessage as given, with no language selection.
                // OnAdminMessage stores this text before starting the coroutine.
                TipsUI.Label_Tips.text = gameClass.str_adminMessage;
            }
            else if (gameClass.str_errorCause == "19")          //使用道具成功
            {
                // Codes "19" to "22", "26" and "27" form one group in HideTip. That branch hides
                // the panel, clears auto play and then calls isshowPropsBtn and isTrusteeship.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "使用道具成功！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "使用道具成功！";
                }
            }
            else if (gameClass.str_errorCause == "20")          //使用道具失败
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "使用道具失败！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "使用道具失敗！";
                }
            }
            else if (gameClass.str_errorCause == "21")          //该道具每局只能使用一次
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "该道具每局只能使用一次！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "該道具每局只能使用一次！";
                }
            }
            else if (gameClass.str_errorCause == "22")          //道具数量为0，请购买
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "道具数量为0, 请购买！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "道具數量為0, 請購買！";
                }
            }
            else if (gameClass.str_errorCause == "23")          //购买成功
            {
                // Codes "23" to "25" belong to HideTip's larger payment group. For "23" that
                // branch also starts a PluginsSDK purchase.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "购买成功！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "購買成功！";
                }
            }
            else if (gameClass.str_errorCause == "24")          //购买失败
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "购买失败！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "購買失敗！";
                }
            }
            else if (gameClass.str_errorCause == "25")          //点数不足
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "点数不足！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "點數不足！";
                }
            }
            else if (gameClass.str_errorCause == "26")          //道具必须游戏中才能使用
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "道具必须游戏中才能使用！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "道具必須遊戲中才能使用！";
                }
            }
            else if (gameClass.str_errorCause == "27")          //大喇叭发送过快
            {
                // The embedded \r\n makes the label break the message onto two lines.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "大喇叭消息发送过快,\r\n请您稍后再发！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "大喇叭消息發送過快,\r\n請您稍後再發！";
                }
            }
            else if (gameClass.str_errorCause == "28")          //喇叭消息不能为空
            {
                // Codes "28", "29" and "60" to "65" only hide the panel in HideTip and leave the
                // auto play flags as they are.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "喇叭消息不能为空！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "喇叭消息不能為空！";
                }
            }
            else if (gameClass.str_errorCause == "29")          //消息存在非法字符
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "您发的消息存在非法字符！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "您發的消息存在非法字符！";
                }
            }
            else if (gameClass.str_errorCause == "30")          //支付成功
            {
                // Codes "30" to "34" are handled in HideTip without hiding the tip panel, and only
                // "30" sends follow-up requests there.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "订单支付成功！\r\n稍后到账！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "訂單支付成功！\r\n稍後到賬！";
                }
            }
            else if (gameClass.str_errorCause == "31")          //正在处理中
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "正在处理中..";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "正在處理中..";
                }
            }
            else if (gameClass.str_errorCause == "32")          //支付失败
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "订单支付失败！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "訂單支付失敗！";
                }
            }
            else if (gameClass.str_errorCause == "33")          //支付取消
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "用户中途取消！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "用戶中途取消！";
                }
            }
            else if (gameClass.str_errorCause == "34")          //网络连接错误
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "网络连接出错！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "網絡連接出錯！";
                }
            }
            else if (gameClass.str_errorCause == "35")          //请勿重复提交订单
            {
                // In HideTip code "35" only hides the panel, and auto play is left unchanged.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "请勿重复提交订单！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "請勿重複提交訂單！";
                }

            }
            else if (gameClass.str_errorCause == "36")          //手气道具暂时停止开放
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "手气道具暂时停止开放...";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "手氣道具暫時停止開放...";
                }
            }
            else if (gameClass.str_errorCause == "40")      //领取成功
            {
                // Codes "40" to "47" and "50" to "53" share HideTip's group with "23" to "25" and
                // "36". In that group the panel is hidden, auto play is cleared and message 113 is
                // sent.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "领取成功！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "領取成功！";
                }
            }
            else if (gameClass.str_errorCause == "41")      //玩家ID不存在
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "玩家ID不存在！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "玩家ID不存在！";
                }
            }
            else if (gameClass.str_errorCause == "42")      //不属于活动时间
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "不属于活动时间！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "不屬于活動時間！";
                }
            }
            else if (gameClass.str_errorCause == "43")      //不符合赠送点数的条件
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "不符合赠送点数的条件！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "不符合贈送點數的條件！";
                }
            }
            else if (gameClass.str_errorCause == "44")      //达到领取次数上限
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "达到领取次数上限！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "达到领取次数上限！";
                }
            }
            else if (gameClass.str_errorCause == "45")      //今天免费领取次数已达上限
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "今天免费领取次数已达上限!";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "今天免費領取次數已達上限!";
                }
            }
            else if (gameClass.str_errorCause == "46")      //未绑定手机不能领取低保
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "未绑定手机不能领取低保!";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "未綁定手機不能領取低保!";
                }
            }
            else if (gameClass.str_errorCause == "47")      //同个手机号只能有一个账号可以领取低保
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "同个手机号只能有一个账号可以领取低保!";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "同個手機號只能有一個賬號可以領取低保!";
                }
            }
            else if (gameClass.str_errorCause == "50")      //成功领取
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "成功领取！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "成功領取！";
                }
            }
            else if (gameClass.str_errorCause == "51")      //不存在此记录
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "不存在此记录！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "不存在此記錄！";
                }
            }
            else if (gameClass.str_errorCause == "52")      // 已领取，不可重复领取!
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "已领取，不可重复领取！";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "已領取，不可重複領取！";
                }
            }
            else if (gameClass.str_errorCause == "53")      // "未知错误"
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "未知错误...";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "未知錯誤...";
                }
            }
            else if (gameClass.str_errorCause == "60")      //视频上传成功
            {
                // For "60" HideTip also hides the upload panel.
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "视频上传成功";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "視頻上傳成功";
                }
            }
            else if (gameClass.str_errorCause == "61")      //视频上传失败
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "视频上传失败";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "视频上传失败";
                }
            }
            else if (gameClass.str_errorCause == "62")      //该视频记录已存在
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "该视频记录已存在";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "該視頻記錄已存在";
                }
            }
            else if (gameClass.str_errorCause == "63")      //视频提交过于频繁
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "视频提交过于频繁";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "視頻提交過于頻繁";
                }

            }
            else if (gameClass.str_errorCause == "64")      //该视频标题已存在
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "该视频标题已存在";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "該視頻標題已存在";
                }
            }
            else if (gameClass.str_errorCause == "65")      //视频加载失败
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "视频加载失败";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "視頻加載失敗";
                }
            }
            else if (gameClass.str_errorCause == "66")      //已全部加载完毕
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "已全部加载完毕...";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "已全部加載完畢...";
                }
            }
            else if (gameClass.str_errorCause == "67")      //文件已存在后台返回的提示信息
            {
                // Code "67" shows the text stored in GlobalClass.GameClass.str_VedioReturn
                // directly. HideTip then hides the panel for it, as it does for "66".
                TipsUI.Label_Tips.text = GlobalClass.GameClass.str_VedioReturn;
            }
            else if (gameClass.str_errorCause == "1001")            //绑定公会提示
            {
                // Code "1001" hides TipsUI's own panel and opens the separate TipsPanel dialog
                // instead. That dialog gets a message, two button captions and
                // EnumUtility.OPenClub as its callback, and the numeric arguments are passed
                // through as they stand.
                TipsUI.TipsPanel.SetActive(false);
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100, 2, "加入公会后才能使用此功能",
                        new CallBack(EnumUtility.OPenClub), "加入公会", "暂不加入"); 
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 100, 2, "加入公會後才能使用此功能",
                        new CallBack(EnumUtility.OPenClub), "加入公會", "暫不加入");
                }
            }
        }

        // WaitForSeconds counts scaled time, so a changed Time.timeScale makes the tip stay for a
        // shorter or longer real time. This delay runs whether or not any branch above matched.
        yield return new WaitForSeconds(3.0f);

        // HideTip is started by name, so StopCoroutine("HideTip") can stop it. It runs as a new
        // coroutine and is not awaited, so ShowTip ends here.
        StartCoroutine("HideTip");
    }

    //携程--隐藏提示信息
    private IEnumerator HideTip()
    {
        // HideTip also yields one frame first. Each branch below decides whether the panel closes,
        // whether auto play is cleared and what follow-up runs, and every path ends by clearing
        // isshowTip.
        yield return null;
        if (gameClass.str_errorCause == "2" || gameClass.str_errorCause == "3")             // socket断线 / 超时断开连接
        {
            // For disconnect and timeout, GameBtnDisPlay runs before the auto play flags are
            // cleared. The panel stays visible with the confirm button that ShowTip enabled.
            GameBtnDisPlay();
            gameClass.isAutoPay = false;
            // Auto play is tracked in two places, the local gameClass and GlobalClass.GameClass,
            // and every branch that stops auto play clears both.
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
        }
        else if (gameClass.str_errorCause == "1")           //余额不足
        {
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
        }
        else if(gameClass.str_errorCause == "7")            //admin提示信息
        {
            // Admin messages close the panel and also stop auto play.
            TipsUI.TipsPanel.SetActive(false);
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
        }
        else if (gameClass.str_errorCause == "19" || gameClass.str_errorCause == "20" ||
                gameClass.str_errorCause == "21" || gameClass.str_errorCause == "22" ||
                gameClass.str_errorCause == "26" || gameClass.str_errorCause == "27")   // 使用道具
        {
            TipsUI.TipsPanel.SetActive(false);
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
            // isshowPropsBtn and isTrusteeship are called after both flags are cleared, so they
            // run with auto play already off.
            isshowPropsBtn();
            isTrusteeship();
        }
        else if (gameClass.str_errorCause == "28" || gameClass.str_errorCause == "29" || gameClass.str_errorCause == "60" ||
                gameClass.str_errorCause == "61" || gameClass.str_errorCause == "62" || gameClass.str_errorCause == "63" ||
                gameClass.str_errorCause == "64" || gameClass.str_errorCause == "65" || gameClass.str_errorCause == "1001")               //喇叭错误的隐藏
        {
            TipsUI.TipsPanel.SetActive(false);
            // Only the upload success code "60" also closes the upload panel; the upload failure
            // codes leave it as it is.
            if(gameClass.str_errorCause == "60")
            {
                UpLoadingUI.Go_UpLoadingPanel.SetActive(false);
            }
        }
        else if (gameClass.str_errorCause == "66" || gameClass.str_errorCause == "67")//已全部加载完毕...
        {
            TipsUI.TipsPanel.SetActive(false);
        }
        else if (gameClass.str_errorCause == "23" || gameClass.str_errorCause == "24" || gameClass.str_errorCause == "25" ||
                 gameClass.str_errorCause == "36" || gameClass.str_errorCause == "40" || gameClass.str_errorCause == "41" ||
                 gameClass.str_errorCause == "42" || gameClass.str_errorCause == "43" || gameClass.str_errorCause == "44" ||
                 gameClass.str_errorCause == "45" || gameClass.str_errorCause == "46" || gameClass.str_errorCause == "47" ||
                 gameClass.str_errorCause == "50" || gameClass.str_errorCause == "51" || gameClass.str_errorCause == "52" ||
                 gameClass.str_errorCause == "53")              //支付情况
        {
            // Every code in this group closes the panel and stops auto play, and the branch
            // finishes by sending message 113.
            TipsUI.TipsPanel.SetActive(false);
            gameClass.isAutoPay = false;
            GlobalClass.GameClass.bsfbIsAutoPlay = false;
            if (gameClass.str_errorCause == "23")           //充值成功，调起购买
            {
                // A purchase starts only when the index is "1" or "2", passing that same id string
                // with the account index and price from GlobalClass.GameClass. Any other index
                // skips the purchase, but the rest of the branch still runs.
                if (GlobalClass.GameClass.str_PropsIDindex == "1")
                {
                    PluginsSDK.Buy("1",GlobalClass.GameClass.int_Accountindex,GlobalClass.GameClass.double_PropsPrices);
                }
                else if (GlobalClass.GameClass.str_PropsIDindex == "2")
                {
                    PluginsSDK.Buy("2", GlobalClass.GameClass.int_Accountindex, GlobalClass.GameClass.double_PropsPrices);
                }
            }

            //领取成功，调起优惠活动，进入我的界面
            if (gameClass.str_errorCause == "40")
            {
                // Code "40" calls the Lua function openMember on Panel_Hall_Ctrl through
                // LuaFramework.Util.CallMethod, with the argument 3.
                LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "openMember", 3);
            }

            if (gameClass.str_errorCause == "50")
            {
                // Code "50" disables the receive button and rewrites the ranking summary. In NGUI,
                // [FF3030] starts colored text and [-] ends it, so the three values from
                // GlobalClass.Ranklist are shown in that color.
                RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount +
                    "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]，已领取奖励[FF3030]"
                    + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]点数";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount +
                    "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]，已領取獎勵[FF3030]"
                    + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]點數";
                }

            }
            // This message is sent for every code in the group, after any of the code-specific
            // follow-ups above.
            JsonEvent.SendJsonMsg(113);
        }
        else if (gameClass.str_errorCause == "30" || gameClass.str_errorCause == "31" ||
                 gameClass.str_errorCause == "32" || gameClass.str_errorCause == "33" || gameClass.str_errorCause == "34")
        {
            // The payment result codes leave the tip panel visible and auto play untouched. For
            // "31" to "34" nothing runs here except the final flag reset.
            if (gameClass.str_errorCause == "30")
            {
                JsonEvent.SendJsonMsg(113);          // 充值成功后请求点数信息
                JsonEvent.SendJsonMsg(158);         //请求VIP信息
            }
        }
        else if (gameClass.str_errorCause == "35")                          //点击支付后：请勿重复提交订单的提示
        {
            // The effect for "35" is the same as the final else branch.
            TipsUI.TipsPanel.SetActive(false);
        }
        else
        {
            // Any code not listed above ends here and the panel is hidden, including "4" and codes
            // that ShowTip has no branch for.
            TipsUI.TipsPanel.SetActive(false);
        }

        // Clearing isshowTip last marks the tip as finished for every code, including those whose
        // panel stays visible.
        gameClass.isshowTip = false;

    }
    #endregion Coroutine

    /// admin提示信息
    void OnAdminMessage(string message)
    {
        // The raw message is logged with print before any check runs.
        print("adminMessage:" + message);
        // An empty message or the exact string "player invaild" is ignored, and no tip is shown
        // for it. Any other value, including null, passes both comparisons.
        if (message != string.Empty && message != "player invaild")
        {
            // The message and code "7" are stored before the coroutine starts because ShowTip
            // reads both after its one-frame wait.
            gameClass.str_adminMessage = message;
            gameClass.str_errorCause = "7";

            // Showing the panel and setting isshowTip here lets ShowTip's main block run. HideTip
            // later hides the panel for code "7".
            TipsUI.TipsPanel.SetActive(true);
            gameClass.isshowTip = true;

            // With f_publicTime at zero, ShowTip cancels trusteeship when auto play is on.
            gameClass.f_publicTime = 0;
            // A second admin message arriving while one is shown starts another ShowTip alongside
            // the first, and each later starts its own HideTip.
            StartCoroutine("ShowTip");
        }
    }


    #region  翻译
    //拉霸操作手册
    private void SetSlotHelpContent()
    {
        // Fills the Label_145 child of the slot help panel with three jackpot rules; both language
        // variants carry the same figures. Any other LanguageType leaves the label untouched.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            // FindChild looks the child up by name and returns null if it is missing, in which
            // case the GetComponent call throws a NullReferenceException.
            GameUI.Go_SlotHelpPanel.transform.FindChild("Label_145").GetComponent<UILabel>().text = "1、玩家一次使用100及以上的点数进行游戏，且第一关出现16个及以上相连的同类宝石，或第二关出现20个及以上相连的同类宝石，或第三关出现24个及以上相连的同类宝石时，本次游戏即可中出当前时刻的累积奖。累积奖单线封顶5000000游戏点数。\n\n" +
                                                                "2、玩家在超级点数下一次使用1000及以上的点数进行游戏，且第一关出现16个及以上相连的同类宝石，或第二关出现20个及以上相连的同类宝石，或第三关出现24个及以上相连的同类宝石时，本次游戏即可中出当前时刻的累积奖。累积奖单线封顶50000000游戏点数。\n\n" +
                                                                "3、等级达到八级或以上才能参与累积奖获取。";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            GameUI.Go_SlotHelpPanel.transform.FindChild("Label_145").GetComponent<UILabel>().text = "1、玩家一次使用100及以上的點數進行遊戲，且第一關出現16個及以上相連的同類寶石，或第二關出現20個及以上相連的同類寶石，或第三關出現24個及以上相連的同類寶石時，本次遊戲即可中出當前時刻的累積獎。累積獎單線封頂5000000遊戲點數。\n\n" +
                                                                "2、玩家在超級點數下一次使用1000及以上的點數進行遊戲，且第一關出現16個及以上相連的同類寶石，或第二關出現20個及以上相連的同類寶石，或第三關出現24個及以上相連的同類寶石時，本次遊戲即可中出當前時刻的累積獎。累積獎單線封頂50000000遊戲點數。\n\n" +
                                                                "3、等級達到八級或以上才能參與累積獎獲取。";
        }
    }
    //累积奖规则
    private void SetHelpContent()
    {
        // Writes the full game rules and play notes into the first label under Bg_Help0 of the
        // first help background. Only the two Chinese variants are set.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            // GetChild(0) takes the first child by sibling order, so reordering the children under
            // Bg_Help0 changes which label receives the text. The \n\n pairs separate the numbered
            // paragraphs.
            HelpUI.Go_Bg_Help[0].transform.FindChild("Bg_Help0").GetChild(0).GetComponent<UILabel>().text = "一、每次游戏使用游戏点数最低10点，最高25000点。在游戏过程中，游戏点数不足时，玩家可充值获得相应游戏点数继续游戏，或退出游戏。" +
                "\n\n二、游戏过程中共分为三关，三关分别在4x4,5x5,6x6的方形区域内随机派发宝石，其中还包括一种特殊的钻头，钻头可消除砖墙上的砖块。" +
                "\n\n三、系统在每一关随机派发相应数量的宝石，若有符合游戏规则的宝石组合，即可获得相应游戏点数。同时，系统自动填补新的宝石并判断是否有可消除组合，直至不再有符合游戏规则的宝石组合。" +
                "\n\n四、在每一关中累积获得15个钻头消除15个砖墙上的砖块后，进入下一关，第三关过关后游戏过程结束。" +
                "\n\n五、游戏过程结束后，根据本场游戏点数的获得情况进入不同级别的“龙珠探宝”环节。" +
                "\n\n\n游戏说明：" +
                "\n\n一、在游戏环节“龙珠探宝”游戏区域内，龙珠自顶部下落，碰到图案后随机向左右继续下落，根据龙珠最终所落区域，中得相应点数。获得点数计入玩家总点数。" +
                "\n\n二、玩家一次使用100及以上的点数进行游戏，且第一关出现16个及以上相连的同类宝石，或第二关出现20个及以上相连的同类宝石，或第三关出现24个及以上相连的同类宝石时，本次游戏即可中出当前时刻的累积奖。累积奖单线封顶5000000游戏点数。" +
                "\n\n三、玩家在超级点数下一次使用1000及以上的点数进行游戏，且第一关出现16个及以上相连的同类宝石，或第二关出现20个及以上相连的同类宝石，或第三关出现24个及以上相连的同类宝石时，本次游戏即可中出当前时刻的累积奖。累积奖单线封顶50000000游戏点数。" +
                "\n\n四、游戏过程中的点数变化，均以服务器存储的数据为准。";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            HelpUI.Go_Bg_Help[0].transform.FindChild("Bg_Help0").GetChild(0).GetComponent<UILabel>().text = "一、每次遊戲使用遊戲點數最低10點，最高25000點。在遊戲過程中，遊戲點數不足時，玩家可充值獲得相應遊戲點數繼續遊戲，或退出遊戲。" +
                "\n\n二、遊戲過程中共分為三關，三關分別在4x4,5x5,6x6的方形區域內隨機派發寶石，其中還包括一種特殊的鑽頭，鑽頭可消除磚牆上的磚塊。" +
                "\n\n三、系統在每一關隨機派發相應數量的寶石，若有符合遊戲規則的寶石組合，即可獲得相應遊戲點數。同時，系統自動填補新的寶石並判斷是否有可消除組合，直至不再有符合遊戲規則的寶石組合。" +
                "\n\n四、在每一關中累積獲得15個鑽頭消除15個磚牆上的磚塊後，進入下一關，第三關過關後遊戲過程結束。" +
                "\n\n五、遊戲過程結束後，根據本場遊戲點數的獲得情況進入不同級別的“龍珠探寶”環節。" +
                "\n\n\n遊戲說明：" +
                "\n\n一、在遊戲環節“龍珠探寶”遊戲區域內，龍珠自頂部下落，碰到圖案後隨機向左右繼續下落，根據龍珠最終所落區域，中得相應點數。獲得點數計入玩家總點數。" +
                "\n\n二、玩家一次使用100及以上的點數進行遊戲，且第一關出現16個及以上相連的同類寶石，或第二關出現20個及以上相連的同類寶石，或第三關出現24個及以上相連的同類寶石時，本次遊戲即可中出當前時刻的累積獎。累積獎單線封頂5000000遊戲點數。" +
                "\n\n三、玩家在超級點數下一次使用1000及以上的點數進行遊戲，且第一關出現16個及以上相連的同類寶石，或第二關出現20個及以上相連的同類寶石，或第三關出現24個及以上相連的同類寶石時，本次遊戲即可中出當前時刻的累積獎。累積獎單線封頂50000000遊戲點數。" +
                "\n\n四、遊戲過程中的點數變化，均以服務器存儲的數據為准。";
        }
    }

    #endregion  翻译 

    /// <summary>
    /// Removes this object as the listener for two event names, so EventMgr no longer reaches it
    /// after destruction. useSpeedup is reset to "0" and the global Time.timeScale back to 1, so a
    /// changed time scale does not outlive this panel.
    /// </summary>
    void OnDestroy()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, "ExitGameByFangchenmi");
        Singleton<EventMgr>.Instance.RemoveListener(this, "BsfbReset");
        GlobalClass.UserInfo.useSpeedup = "0";
        Time.timeScale = 1;
    }

    /// <summary>
    /// The method is virtual, so a derived class can extend it. Here only ExitGameByFangchenmi has
    /// an effect, returning to the hall through GoToHall. Every path returns false, including that
    /// one, and "BsfbReset" or any other name falls to default and does nothing.
    /// </summary>
    public virtual bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
    {
        switch (eventName)
        {
            case "ExitGameByFangchenmi":
                GoToHall();
                return false;
            default:
                break;
        }
        return false;
    }
}
