/*
 * Drives the guest-login confirmation dialog. Awake stores this object and its two buttons in the
 * static AnonymousUI holder and hooks their clicks, and Start hides the dialog. Confirming shows a
 * wait tip and asks the SDK for a device id. That id arrives in GetiOSUUIDCallback, which starts a
 * coroutine that posts the id's MD5 hash and the configured serial to the guest-login URL; a reply
 * starting with "0" fills the account input and logs in.
 */
using UnityEngine;
using System.Collections;
using System;
using GameUtility;

/// <summary>
/// 游客提示界面
/// </summary>
public class AnonymousTipsPanel : MonoBehaviour
{
    /// <summary>
    /// 游客提示界面控件
    /// </summary>
    public static UIElement_LoginSence.UIAnonymous AnonymousUI = new UIElement_LoginSence.UIAnonymous();
    private void Awake()
    {
        AnonymousUI.AnonymousTipsPanel = gameObject;
        AnonymousUI.Btn_AnonymousCancel = UItool.FindDeepChild(AnonymousUI.AnonymousTipsPanel, "Btn_AnonymousCancel").gameObject;
        AnonymousUI.Btn_AnonymousSure = UItool.FindDeepChild(AnonymousUI.AnonymousTipsPanel, "Btn_AnonymousSure").gameObject;
        UIEventListener.Get(AnonymousUI.Btn_AnonymousSure).onClick = OnBtn_AnonymousSureClick;
        UIEventListener.Get(AnonymousUI.Btn_AnonymousCancel).onClick = OnBtn_AnonymousCancelClick;
    }
    private void Start()
    {
        // Hiding happens in Start, so the object stays active until every Awake has run.
        AnonymousUI.AnonymousTipsPanel.SetActive(false);
    }
    #region 按钮事件

    /// <summary>
    /// 游客界面取消按钮
    /// </summary>
    private void OnBtn_AnonymousCancelClick(GameObject _go)
    {
        AnonymousUI.AnonymousTipsPanel.SetActive(false);
    }
    /// <summary>
    /// 游客界面确认按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnBtn_AnonymousSureClick(GameObject _go)
    {
        TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID3001, 5f);//向服务器申请uuid请稍后

        //请求SDK返回UUID
        PluginsSDK.AnonymourLogin();
    }
    //iOS
    public void GetiOSUUIDCallback(string uuid)
    {
        debug.Log("iOS回调UUID_____");
        // The raw uuid is passed on; hashing happens inside the coroutine.
        StartCoroutine(getAnonymousData(uuid));
    }

    /// <summary>
    /// 将uuid发送到服务器 并且拿取登陆账号 重新登陆
    /// </summary>
    /// <param name="uuid"></param>
    /// <returns></returns>
    private IEnumerator getAnonymousData(string uuid)
    {
        debug.Log("发送游客登录信息_____");
        WWWForm form = new WWWForm();
        // This same hash is later passed to LoginGame, so both must come from one uuid.
        form.AddField("machinesign", ToMD5.Encrypt(uuid));
        form.AddField("UniqueSerial", GlobalClass.GameInfoForConfig.UniqueSerial);
        WWW getData = new WWW(GlobalClass.ServerInfo.str_AnonymousLoginURL, form);
        yield return getData;
        debug.Log("接收游客登录信息___" + getData.text);
        debug.Log("getData.text" + getData.text);
        // A failed request, or a reply without '|', is ignored and the dialog stays open.
        if (getData.error == null && getData.text != null && getData.text.Contains("|"))
        {
            // For example, "0|guest123" splits into ["0", "guest123"], giving the account name.
            string[] _strArray = getData.text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (_strArray[0] == "0")
            {
                LoginPanel.LoginUI.Input_Account.value = _strArray[1];
                AnonymousUI.AnonymousTipsPanel.SetActive(false);
                LoginEvent.LoginGame(LoginPanel.LoginUI.Input_Account.value, ToMD5.Encrypt(uuid), GlobalClass.GameInfoForConfig.UniqueSerial);
            }
            else
            {
                // Any first field other than "0" shows tip ID2009 for 3 seconds, using the second
                // field as its text.
                TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2009, 3f, 0, _strArray[1]);//游客登入失败
            }
        }
    }
    #endregion
}
