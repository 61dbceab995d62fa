using System;
using UnityEngine;

/// <summary>
/// The jewel game (3_BSFB, GamePanelController_Phone on UI Root with VedioPanel and the puzzle
/// check sGame), its bonus stage (4_LZTB, SearchPanelController_Phone) and the jewel prefabs,
/// which carry Piece. GlobalPanel also holds the props shop and the shop notice.
/// </summary>
public static partial class Scenes
{
    static partial void Jewel()
    {
        Action awake = scenes[Const.SenceName.Awake];
        scenes[Const.SenceName.Awake] = () =>
        {
            awake();
            Make("GlobalPanel/PropsPanel", typeof(PropsPanel));
            Make("GlobalPanel/TipsPanel4Shop", typeof(TipsPanel4Shop));
        };
        scenes["3_BSFB"] = () =>
        {
            Make("UI Root");
            Make("UI Root/UICamera");
            foreach (string panel in new[] { "ExitPanel", "GamePanel", "HelpPanel", "SettingPanel", "TipsPanel", "ClearingPanel", "InfoPanel",
                "LoudSpeakerPanel", "SlotHelpPanel", "TaskTipPanel", "TaskPanel", "RanklistPanel", "UpLoadingPanel", "ExitSurePanel",
                "Go_groupBallance", "Go_NewBie", "Go_vGame" })
                Make("UI Root/" + panel);
            Make("UI Root/HelpPanel/Bg_Help0");
            Make("UI Root/HelpPanel/Bg_Help0/Bg_Help0");
            Make("UI Root/HelpPanel/Bg_Help0/Bg_Help0/Label");
            // The count slider calls ControllerCount on change (set in the inspector).
            Make("UI Root/GamePanel/Slider_Count").GetComponent<UISlider>().onChange
                .Add(new EventDelegate(() => GamePanelController_Phone.gamepanelcontroller.ControllerCount()));
            Make("UI Root/RanklistPanel/RanklistInfo1", typeof(Ranklist_LikeOrUnLike));
            for (int i = 0; i < 4; i++) Make("UI Root/RanklistPanel/Toggle_Ranklist" + i).GetComponent<UIToggle>().group = 31;
            // The upload's list: its first entry, the highlights (集锦), goes to the public replays through 184.
            UIPopupList share = Make("UI Root/UpLoadingPanel/VedioList_Btn").GetComponent<UIPopupList>();
            share.items.AddRange(new[] { "精彩集锦", "公会", "世界" });
            share.value = share.items[0];
            Make("UI Root/VedioPanel", typeof(VedioPanel));
            Make("UI Root/vGame");
            GameObject all = Make("UI Root/vGame/AllObj");
            UITexture[] grids = new UITexture[9];
            for (int i = 0; i < 9; i++)
            {
                grids[i] = Make("UI Root/vGame/AllObj/" + i).GetComponent<UITexture>();
                grids[i].transform.localPosition = new Vector3((i % 3 - 1) * 100, (1 - i / 3) * 100, 0);
                // A tap on a tile selects it (selectGrid, set in the inspector); a second tile swaps the two.
                UITexture tile = grids[i];
                tile.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => sGame.Instance.selectGrid(tile)));
            }
            Scripted("UI Root/vGame", typeof(sGame), c =>
            {
                sGame g = (sGame)c;
                g.AllObj = all;
                g.grids = grids;
                g.oriM = new Material();
                g.Tips = all.transform.Find("Tips").GetComponent<UILabel>();
                g.picComps = new UISprite[0];
                g.Testurl = "";
            });
            foreach (bool win in new[] { true, false })
                Scripted("UI Root/vGame/AllObj/" + (win ? "AnimWin" : "AnimFail"), typeof(sGameAnim), c =>
                {
                    ((sGameAnim)c).Sgame = sGame.Instance;
                    ((sGameAnim)c).IsWin = win;
                    // Its clip, played when it shows, ends (after 1 s) with an event that calls over.
                    AnimationClip clip = new AnimationClip { name = c.name };
                    clip.AddEvent(new AnimationEvent { time = 1f, functionName = "over" });
                    Animation anim = c.gameObject.AddComponent<Animation>();
                    anim.AddClip(clip, clip.name);
                    anim.clip = clip;
                });
            Scripted("UI Root", typeof(GamePanelController_Phone), null);
        };
        scenes["4_LZTB"] = () =>
        {
            Make("UI Root");
            Make("UI Root/UICamera");
            foreach (string o in new[] { "ClearingPanel", "SearchPanel", "TipsPanel", "BtnBeginPanel", "longzhu", "Jewel_Objs" })
                Make("UI Root/" + o);
            for (int i = 0; i < 5; i++) Make("UI Root/Jewel_Objs/Jewel" + i, typeof(Piece));
            // The pegs: row k (Cube00; Cube10-11; Cube20-22; Cube30-33; the slots Cube0-4) sits 0.6 below the one above,
            // its cubes 2*D apart, D being how far the ball drifts at 0.8 while falling 0.6 from rest.
            float d = 0.8f * (float)Math.Sqrt(2 * 0.6 / 9.81);
            for (int k = 0; k <= 4; k++)
                for (int j = 0; j <= k; j++)
                {
                    GameObject cube = Make(k < 4 ? "Cube" + k + j : "Cube" + j);
                    cube.transform.position = new Vector3(1.6f + (2 * j - k) * d, 2f - 0.6f * k, 2f);
                    cube.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.3f, 1f);
                }
            Make("fireball", typeof(Rigidbody), typeof(FireBallCollider));
            Scripted("UI Root", typeof(SearchPanelController_Phone), null);
        };
        foreach (string jewel in new[] { "jewel1_White", "jewel1_Green", "jewel1_Black", "jewel1_Agate", "jewel1_Amber", "jewel2_emerald",
            "jewel2_CatEye", "jewel2_Amethyst", "jewel2_Jade", "jewel2_Pearl", "jewel3_Ruby", "jewel3_Green", "jewel3_Topaz",
            "jewel3_Sapphire", "jewel3_Diamond", "digger" })
            prefabs[jewel] = new[] { typeof(Piece) };
    }

    /// <summary>
    /// Adds a script to an existing scene object with its inspector values set before it wakes.
    /// </summary>
    static void Scripted(string path, Type script, Action<Component> inspector)
    {
        GameObject go = GameObject.Find(path) ?? Make(path);
        bool active = go.activeSelf;
        go.SetActive(false);
        Component c = go.AddComponent(script);
        if (inspector != null) inspector(c);
        go.SetActive(active);
    }
}
