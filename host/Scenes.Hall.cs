using UnityEngine;

/// <summary>
/// The hall (2_Hall): the panels that sit in it, then its controller on UI Root; the first item of
/// each activity and bulletin list carries its button script, as the list prefabs did. Also the
/// global quit panel prefab.
/// </summary>
public static partial class Scenes
{
    static partial void Hall()
    {
        children["Panel_IDAuthenticat"] = new[] { "ID_Number/Lb_showNumberLabel=", "ID_Name/Lb_showNameLabel=", "Btn_IDauthenticat_OK", "Btn_IDauthenticat_Close" };
        scenes[Const.SenceName.Hall] = () =>
        {
            GameObject root = Make("UI Root");
            foreach (string panel in new[] { "HallPanel", "TipsPanel", "SignInPanel", "Activity_Bulletin_Panel" })
                Make("UI Root/" + panel);
            Transform lists = root.transform.Find("Activity_Bulletin_Panel");
            lists.Find("ActivityPanel/Activity/Btn_ReceiveActivity").gameObject.AddComponent<Btn_Activity_Bulletin>();
            lists.Find("BulletinPanel/Bulletin/Button").gameObject.AddComponent<Btn_Activity_Bulletin>();
            // The security centre's rows and sub-panels, each button and input where its name's suffix puts it.
            Transform security = Make("UI Root/SecurityCenterPanel").transform;
            foreach (string name in new[] { "Btn_Close", "Star_1", "Star_2", "Star_3", "tishi", "ItemsUnGrid", "ItemsGrid/MobileSecurity/Btn_Mobile_Binding",
                "ItemsGrid/IDSecurity/Btn_IDSecurity_Binding", "ItemsGrid/GameSecurity/Btn_GameSecurity_Binding", "ItemsGrid/PSWSecurity/Btn_Code_Binding",
                "Panel_Code_Open/Label_Notice", "Panel_Code_Open/Label_Tips_CodeOpen", "Panel_Code_Open/Btn_CodeFind_CodeOpen", "Panel_Code_Open/Btn_COdeChange_CodeOpen" })
                security.Find(name);
            foreach (string panel in new[] { "Code_Setting", "Code_Change", "Code_Find", "PSW_Change", "Code_Open", "PSW_ProtectSetting" })
                foreach (string name in new[] { "Btn_Close_", "Btn_Sure_" })
                    security.Find("Panel_" + panel + "/" + name + panel.Replace("_", "").Replace("ProtectSetting", "Protect"));
            foreach (string name in new[] { "CodeFirst_CodeSetting", "CodeSecond_CodeSetting", "CodeOld_CodeChange", "CodeNewFirst_CodeChange", "CodeNewSecond_CodeChange",
                "PhoneNum_CodeFind", "CheckCode_CodeFind", "CodeNewFirst_CodeFind", "CodeNewSecond_CodeFind", "PSWOld_PSWChange", "PSWNewFirst_PSWChange",
                "PSWNewSecond_PSWChange", "Code_CodeOpen" })
                security.Find("Panel_" + name.Substring(name.IndexOf('_') + 1).Replace("Code", "Code_").Replace("PSW", "PSW_").Replace("__", "_").TrimEnd('_') + "/Input_" + name).gameObject.AddComponent<UIInput>();
            security.Find("Panel_Code_Find/Btn_GetCode_CodeFind");
            security.gameObject.AddComponent(typeof(HallPanelController_Phone).Assembly.GetType("SecurityCenterPanel"));
            Make("UI Root/BindingPanel", typeof(BindingPanel));
            Make("UI Root/BindingTipPanel", typeof(BindingTipPanel));
            Make("UI Root/GetNamePanel", typeof(GetNamePanel));
            Make("UI Root/GameProtectPanel", typeof(GameProtectPanel));
            Make("UI Root/PayChoicePanel", typeof(PayChoicePanel));
            // The quick-registration card, its save card set before its Awake, and the camera its picture is taken with.
            GameObject card = Make("UI Root/quickRegister");
            card.SetActive(false);
            card.AddComponent<quickRegister>().forSave = card.transform.Find("forSave").GetComponent<UISprite>();
            card.SetActive(true);
            Make("UI Root/Camera", typeof(Camera));
            root.AddComponent<HallPanelController_Phone>();
        };
        prefabs["QuitPanel"] = new[] { typeof(QuitPanel) };
    }
}
