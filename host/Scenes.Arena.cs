using UnityEngine;

/// <summary>
/// The arena (5_Stone) and the five-suit game (6_WXHH): the panels their controllers look up by
/// name, the toggle groups with the option each starts on, then the controller; the challenge
/// button template carries its script, as its prefab did; the chat that Lua's openChat
/// brings in (the leave replies look its SwitchShow up by that name).
/// </summary>
public static partial class Scenes
{
    static void Toggles(GameObject panel, int group, params string[] paths)
    {
        foreach (string path in paths)
        {
            UIToggle toggle = panel.transform.Find(path).gameObject.AddComponent<UIToggle>();
            toggle.group = group;
            toggle.value = path == paths[0];
        }
    }

    static void Chat()
    {
        ChatPanel();
        GameObject.Find("ChatPanel").GetComponent<ChatAll>().SwitchShow.name = "SwitchShow";
    }

    static partial void Arena()
    {
        scenes[Const.SenceName.Stone] = () =>
        {
            Make("UI Root");
            Make("UI Root/TipsPanel");
            Make("UI Root/LoudSpeakerPanel");
            GameObject stone = Make("UI Root/StonePanel");
            Toggles(stone, 51, "Toggle_Challenge", "Toggle_Arena", "Toggle_MyArena");
            Toggles(stone, 52, "Panel_Arena/Arena_Challenge0/Toggle_Arena_Stone", "Panel_Arena/Arena_Challenge0/Toggle_Arena_Scissor", "Panel_Arena/Arena_Challenge0/Toggle_Arena_Paper");
            Toggles(stone, 53, "Panel_Challenge/Arena_Challenge4/Toggle_Challenge_Stone", "Panel_Challenge/Arena_Challenge4/Toggle_Challenge_Scissor", "Panel_Challenge/Arena_Challenge4/Toggle_Challenge_Paper");
            GameObject template = stone.transform.Find("Panel_Challenge/Arena_Challenge2/Btn_Challenge").gameObject;
            template.AddComponent<UIButton>();
            template.AddComponent<Arena_ChallengeController_Phone>();
            foreach (string label in new[] { "Label_Pages", "Label_CurrentPage" })
                stone.transform.Find("Panel_Challenge/Arena_Challenge2/" + label).gameObject.AddComponent<UILabel>().text = "1";
            stone.AddComponent<StoneController_Phone>();
            Chat();
        };
        scenes[Const.SenceName.WXHH] = () =>
        {
            Make("UI Root");
            foreach (string panel in new[] { "TipsPanel", "LoudSpeakerPanel", "HelpPanel", "MyLogPanel", "HistoryPanel", "RanklingPanel", "NetDelayPanel" })
                Make("UI Root/" + panel);
            Make("UI Root/NetDelayPanel/Go_NetDelay");
            Toggles(GameObject.Find("RanklingPanel"), 61, "Toggle23/Toggle_Ranklist0", "Toggle23/Toggle_Ranklist1", "Toggle23/Toggle_Ranklist2");
            GameObject five = Make("UI Root/FivePanel");
            Toggles(five, 62, "Go_CountToggle/Toggle_Count0", "Go_CountToggle/Toggle_Count1", "Go_CountToggle/Toggle_Count2");
            five.AddComponent<FivePanelController_Phone>().PockerAnim = new AnimationClip();
            Chat();
        };
    }
}
