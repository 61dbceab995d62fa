// PropsPanel: the props shop window kept under GlobalPanel (my props, game props, score and VIP tabs); buying is shut while a round runs.
using System.Collections.Generic;
using UnityEngine;

public class PropsPanel : MonoBehaviour
{
    /// <summary>
    /// Static so the static tab and trade handlers can reach the panel's parts; Awake fills it.
    /// </summary>
    public static UIElement_Phone.PropsElement PropsUI;
    public static bool showGameProps = true;
    public static List<GameObject> BuyButtonList = new List<GameObject>();
    /// <summary>
    /// Holds the buy buttons that enableTrade and disableTrade switch. Awake adds to it each time
    /// it runs, and nothing in this class removes from it.
    /// </summary>
    public static List<GameObject> List_BtnBuyProps = new List<GameObject>();
    public static List<UILabel> List_Label_Tips = new List<UILabel>();

    void Awake()
    {
        // Registering with GlobalPanel lets other code find the panel and know it was created,
        // even after it hides itself below.
        GlobalClass.GlobalPanel.Go_PropsPanel = gameObject;
        GlobalClass.GlobalPanel.isCreatPropsPanel = true;
        PropsUI.Go_PropsPanel = gameObject;
        // transform.Find looks by name among direct children only. A missing child returns null,
        // and the .gameObject access then throws, ending Awake early.
        PropsUI.Go_BuyPropsInfo = transform.Find("Go_BuyPropsInfo").gameObject;
        PropsUI.Go_BuyScoreInfo = transform.Find("Go_BuyScoreInfo").gameObject;
        PropsUI.Go_BuyVIPInfo = transform.Find("Go_BuyVIPInfo").gameObject;
        PropsUI.Label_Props_NickName = transform.Find("Label_Props_NickName").GetComponent<UILabel>();
        PropsUI.Label_Props_TotalScore = transform.Find("Label_Props_TotalScore").GetComponent<UILabel>();
        PropsUI.Toggle_GameProps = transform.Find("Toggle_GameProps").GetComponent<UIToggle>();
        PropsUI.Toggle_GameScore = transform.Find("Toggle_GameScore").GetComponent<UIToggle>();
        PropsUI.Toggle_GameVIP = transform.Find("Toggle_GameVIP").GetComponent<UIToggle>();
        PropsUI.Btn_CloseProps = transform.Find("Btn_CloseProps").gameObject;
        // This button sits inside the props info page, not under the panel root.
        PropsUI.Btn_BuyProps_Score = PropsUI.Go_BuyPropsInfo.transform.Find("Btn_BuyProps_Score").gameObject;
        List_BtnBuyProps.Add(PropsUI.Btn_BuyProps_Score);
        UIEventListener.Get(PropsUI.Toggle_GameProps.gameObject).onClick = OnToggle_GamePropsClick;
        UIEventListener.Get(PropsUI.Toggle_GameScore.gameObject).onClick = OnToggle_GameScoreClick;
        UIEventListener.Get(PropsUI.Toggle_GameVIP.gameObject).onClick = OnToggle_GameVIPClick;
        UIEventListener.Get(PropsUI.Btn_CloseProps).onClick = delegate (GameObject go) { gameObject.SetActive(false); };
        // Hidden last, after the lookups and listeners above are set up; it stays hidden until
        // something activates it.
        gameObject.SetActive(false);
    }

    // 道具页
    public static void OnToggle_GamePropsClick(GameObject go)
    {
        ShowInfo(PropsUI.Go_BuyPropsInfo, PropsUI.Toggle_GameProps);
    }

    static void OnToggle_GameScoreClick(GameObject go)
    {
        ShowInfo(PropsUI.Go_BuyScoreInfo, PropsUI.Toggle_GameScore);
    }

    // 贵宾页
    public static void OnToggle_GameVIPClick(GameObject go)
    {
        ShowInfo(PropsUI.Go_BuyVIPInfo, PropsUI.Toggle_GameVIP);
    }

    static void ShowInfo(GameObject info, UIToggle toggle)
    {
        // Exactly one page ends up active, picked by reference. ShowInfo(Go_BuyScoreInfo,
        // Toggle_GameScore) leaves props off, score on and VIP off, and marks the score tab
        // selected.
        PropsUI.Go_BuyPropsInfo.SetActive(info == PropsUI.Go_BuyPropsInfo);
        PropsUI.Go_BuyScoreInfo.SetActive(info == PropsUI.Go_BuyScoreInfo);
        PropsUI.Go_BuyVIPInfo.SetActive(info == PropsUI.Go_BuyVIPInfo);
        toggle.value = true;
    }

    // 游戏中不能购买，结束后恢复
    public static void enableTrade()
    {
        // Each listed button needs a UIButton component; on an empty list the loop does nothing.
        foreach (GameObject btn in List_BtnBuyProps) btn.GetComponent<UIButton>().isEnabled = true;
    }

    public static void disableTrade()
    {
        foreach (GameObject btn in List_BtnBuyProps) btn.GetComponent<UIButton>().isEnabled = false;
    }
}
