/*
 * Runs the update dialog. Awake wires the buttons, hides the panel and progress bar, and
 * initialises the SDK. The native Update button opens a browser or starts an SDK download.
 * ShowLuaTitleContent shows only the Lua update button, which runs the stored callback. While
 * benabled is set, Update redraws the bar every frame from the counters in
 * GlobalClass.GameInfoForConfig, and HideUpdateForLua ends this and loads the login scene.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using LuaFramework;

public class UpdatePanel : MonoBehaviour
{
    public static UpdatePanel Instance;
    public static UIElement_Phone.UpdateElement UpdateUI = new UIElement_Phone.UpdateElement();
    /// <summary>
    /// Only updatePer changes it; being static, it keeps its value across calls and instances.
    /// </summary>
    static float per = 1.44565f;
    public Callback _callBack = null;
    /// <summary>
    /// True from ShowLuaTitleContent until HideUpdateForLua; gates the per-frame refresh.
    /// </summary>
    bool benabled = false;

    private void Awake()
    {
        Instance = this;
        UpdateUI.Go_UpdatePanel = gameObject;
        UpdateUI.Go_NoticePanel = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "NoticePanel").gameObject;
        UpdateUI.Label_Update = GameUtility.UItool.FindDeepChild<UILabel>(UpdateUI.Go_UpdatePanel, "Label_Update");
        UpdateUI.Btn_Update = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "Btn_Update").gameObject;
        UpdateUI.Btn_Update2 = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "Btn_Update2").gameObject;
        UpdateUI.Btn_Close = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "Btn_Close").gameObject;
        UpdateUI.Btn_Close2 = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "Btn_Close2").gameObject;
        UpdateUI.Go_ProgressBar = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "ProgressBar").gameObject.GetComponent<UISlider>();
        UpdateUI.Go_ProgressBarTip = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "ProgressBar").gameObject.GetComponentInChildren<UILabel>();
        UpdateUI.Btn_LuaUpdate = GameUtility.UItool.FindDeepChild(UpdateUI.Go_UpdatePanel, "Btn_LuaUpdate").gameObject;

        UIEventListener.Get(UpdateUI.Btn_Update).onClick = OnBtn_UpdateClick;
        UIEventListener.Get(UpdateUI.Btn_Update2).onClick = OnBtn_UpdateClick;

        UIEventListener.Get(UpdateUI.Btn_Close).onClick = OnBtn_CloseClick;
        UIEventListener.Get(UpdateUI.Btn_Close2).onClick = OnBtn_CloseClick;

        UIEventListener.Get(UpdateUI.Btn_LuaUpdate).onClick = OnBtn_LuaUpdateClick;

        UpdateUI.Go_ProgressBar.gameObject.SetActive(false);
        UpdateUI.Go_UpdatePanel.SetActive(false);
        UpdateUI.Go_ProgressBar.value = 0;
        SDKManager.Initialise();
    }

    void Start()
    {

    }

    void Update()
    {
        if (LuaFramework.AppConst.UpdateMode && benabled)
        {
            downPercent(GlobalClass.GameInfoForConfig.progressPercentage.ToString(), GlobalClass.GameInfoForConfig.currentUpdateFiles, GlobalClass.GameInfoForConfig.totalUpdateFiles);
        }
    }

    private void OnBtn_CloseClick(GameObject go)//关闭更新界面
    {
        CloseUpdatePanel();
        // Closing skips the update and goes on to the game manager's resource check.
        LuaFramework.LuaHelper.GetGameManager().CheckExtractResource();
    }

    private void OnBtn_UpdateClick(GameObject go)
    {
        debug.Log("更新按钮:" + GlobalClass.GameInfoForConfig.UpdateURL);
        if (GlobalClass.GameInfoForConfig.UpdateURL != null)
        {
            // A URL with the @WebURL@ prefix has the prefix stripped and opens in a browser. Any
            // other URL is downloaded by the SDK with the progress bar shown.
            if (GlobalClass.GameInfoForConfig.UpdateURL.StartsWith("@WebURL@"))
            {
                string updateURL = GlobalClass.GameInfoForConfig.UpdateURL.Replace("@WebURL@", string.Empty);
                Application.OpenURL(updateURL);
            }
            else
            {

                UpdateUI.Go_NoticePanel.SetActive(false);
                LodingPanel.GetInstance().HideLoding();
                UpdateUI.Go_ProgressBar.gameObject.SetActive(true);
                SDKManager.doDownLoad(GlobalClass.GameInfoForConfig.UpdateURL);
            }
        }
        else
        {
            UpdateUI.Label_Update.text = "获取更新地址失败！";
            // Invoke finds the method by name, so renaming CloseUpdatePanel breaks this 2 second
            // close.
            Invoke("CloseUpdatePanel", 2);
        }
    }

    private void OnBtn_LuaUpdateClick(GameObject go)
    {
        if (GlobalClass.GameInfoForConfig.bUsingLuaPanel)
        {
            UpdateUI.Go_NoticePanel.SetActive(false);
            UpdateUI.Go_ProgressBar.gameObject.SetActive(true);
            if (_callBack != null)
            {
                _callBack();
            }
        }
    }

    //隐藏更新窗口
    private void CloseUpdatePanel()
    {
        UpdateUI.Go_UpdatePanel.SetActive(false);
    }

    //显示进度条
    public void downPercent(string percent)
    {
        UpdateUI.Go_ProgressBar.gameObject.SetActive(true);
        float progress = float.Parse(percent) / 100f;
        int progressInt = (int)(float.Parse(percent));
        UpdateUI.Go_ProgressBar.value = progress;
        UpdateUI.Go_ProgressBarTip.text = "下载中,已完成" + progressInt + "%";
    }

    /// <summary>
    /// The percent text is shown as passed; a totalUpdateFilesSize of 3072 shows "3.00" after
    /// dividing by 1024.
    /// </summary>
    public void downPercent(string percent,int currentCount,int totalCount)
    {
        UpdateUI.Go_ProgressBar.value = float.Parse(percent) / 100f;
        UpdateUI.Go_ProgressBarTip.text = "共" + (GlobalClass.GameInfoForConfig.totalUpdateFilesSize / 1024f).ToString("F2") + "MB,正在下载" + currentCount + "/" + totalCount + "个文件,已完成" + percent + "%";
    }

    public void downloadOver()
    {
        UpdateUI.Go_ProgressBarTip.text = "下载完成";
    }

    /// <summary>
    /// Starting from 1.44565, the 33rd call reaches 100.44565, which cancels pending updatePer
    /// Invokes and shows the finished text. Since per is static, a later run starts past 100 and
    /// ends on its first call.
    /// </summary>
    public void updatePer()
    {
        per += 3;
        downPercent(string.Empty + per);
        if (per >= 100)
        {
            CancelInvoke("updatePer");
            downloadOver();
        }
    }

    //隐藏更新界面。
    public void HideUpdateForLua()
    {
        benabled = false;
        UpdateUI.Go_UpdatePanel.gameObject.SetActive(false);
        Application.LoadLevel("1_Login");
        debug.Log("HideUpdateForLua....");
    }

    /// <summary>
    /// Hides all four native buttons so only the Lua button can start the update, and sets benabled
    /// so Update mirrors the download counters.
    /// </summary>
    public void ShowLuaTitleContent(Callback callBack)
    {
        benabled = true;
        LodingPanel.lodingPanel.HideLoding();
        UpdateUI.Btn_Update.SetActive(false);
        UpdateUI.Btn_Update2.SetActive(false);
        UpdateUI.Btn_Close.SetActive(false);
        UpdateUI.Btn_Close2.SetActive(false);
        UpdateUI.Btn_LuaUpdate.SetActive(true);
        UpdateUI.Label_Update.text = "游戏有更新，共有" + (GlobalClass.GameInfoForConfig.totalUpdateFilesSize / 1024f).ToString("F2") + "MB资源需要下载。";
        UpdateUI.Go_UpdatePanel.SetActive(true);
        _callBack = callBack;
    }
}
