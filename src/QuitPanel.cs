using UnityEngine;

/// <summary>
/// The global quit dialog (GlobalPanelPrefabs/&lt;skin&gt;/QuitPanel, built by AndroidEvent): quit
/// the game, change account, or close.
/// </summary>
public class QuitPanel : MonoBehaviour
{
    public static UIElement_Phone.QuitElement QuitUI = new UIElement_Phone.QuitElement();

    void Awake()
    {
        QuitUI.Go_QuitPanel = gameObject;
        QuitUI.Btn_ChangeAccount = GameUtility.UItool.FindDeepChild(gameObject, "Btn_ChangeAccount").gameObject;
        QuitUI.Btn_CloseQuit = GameUtility.UItool.FindDeepChild(gameObject, "Btn_CloseQuit").gameObject;
        QuitUI.Btn_Quit = GameUtility.UItool.FindDeepChild(gameObject, "Btn_Quit").gameObject;
        QuitUI.Btn_Back = GameUtility.UItool.FindDeepChild(gameObject, "Btn_Back").gameObject;
        UIEventListener.Get(QuitUI.Btn_ChangeAccount).onClick = OnBtn_ChangeAccountClick;
        UIEventListener.Get(QuitUI.Btn_CloseQuit).onClick = OnBtn_CloseQuitClick;
        UIEventListener.Get(QuitUI.Btn_Back).onClick = OnBtn_CloseQuitClick;
        UIEventListener.Get(QuitUI.Btn_Quit).onClick = OnBtn_QuitClick;
    }

    void Start()
    {
        QuitUI.Go_QuitPanel.SetActive(false);
    }

    public static void OpenQuitPanel()
    {
        QuitUI.Go_QuitPanel.SetActive(true);
        // The account button is only for players already past the login scene.
        QuitUI.Btn_ChangeAccount.SetActive(Application.loadedLevelName != "1_Login");
    }

    public static void OnBtn_CloseQuitClick(GameObject go)
    {
        QuitUI.Go_QuitPanel.SetActive(false);
    }

    static void OnBtn_ChangeAccountClick(GameObject go)
    {
        QuitUI.Go_QuitPanel.SetActive(false);
        GlobalClass.LoginClass.isclearEdit = true;
        Application.LoadLevel("1_Login");
    }

    /// <summary>
    /// Quits at once: GlobalPanel.OnApplicationQuit then saves (104 in the jewel game, 10001) and
    /// closes the socket instead of asking again.
    /// </summary>
    static void OnBtn_QuitClick(GameObject go)
    {
        GlobalClass.GameClass.isquitAtOnce = true;
        Application.Quit();
    }
}
