/// <summary>
/// The arena (5_Stone) and the five-suit game (6_WXHH): the panels their controllers look up by
/// name, then the controller; the challenge button template carries its script, as its prefab did.
/// </summary>
public static partial class Scenes
{
    static partial void Arena()
    {
        scenes[Const.SenceName.Stone] = () =>
        {
            Make("UI Root");
            Make("UI Root/TipsPanel");
            Make("UI Root/LoudSpeakerPanel");
            Make("UI Root/StonePanel", typeof(StoneController_Phone)).transform
                .Find("Panel_Challenge/Arena_Challenge2/Btn_Challenge").gameObject.AddComponent<Arena_ChallengeController_Phone>().gameObject.AddComponent<UIButton>();
        };
        scenes[Const.SenceName.WXHH] = () =>
        {
            Make("UI Root");
            foreach (string panel in new[] { "TipsPanel", "LoudSpeakerPanel", "HelpPanel", "MyLogPanel", "HistoryPanel", "RanklingPanel", "NetDelayPanel" })
                Make("UI Root/" + panel);
            Make("UI Root/FivePanel", typeof(FivePanelController_Phone)).GetComponent<FivePanelController_Phone>().PockerAnim = new UnityEngine.AnimationClip();
        };
    }
}
