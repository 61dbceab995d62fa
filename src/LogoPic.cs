/*
 * Sets the NGUI sprite on its own GameObject to a logo chosen from AndroidEvent.logoChoice and the
 * configured LanguageType, and keeps a parent UIButton's normal sprite in step with it. Awake
 * caches the UISprite and subscribes to "ChangeLanguageMsg" on the EventMgr singleton, and
 * OnDestroy removes that subscription, so the listener is dropped with its object. Start builds
 * the sprite name once through getlogoName. HandleEvent later swaps the sprite of a type2 logo
 * when the language changes.
 */
using UnityEngine;

public class LogoPic : MonoBehaviour, IEventListener {

    public enum LogoType
    {
        type1,
        type2,
    };

    /// <summary>
    /// Set in the Inspector: type1 uses getlogoName's result as it is, and type2 appends "2" to it,
    /// so a base of "DH_LHDB" becomes the sprite "DH_LHDB2".
    /// </summary>
    public LogoType logoType;

    UISprite _mSprite;

    void Awake()
    {
        _mSprite = gameObject.GetComponent<UISprite>();

        // Subscribing in Awake registers the listener before any Start runs; the matching removal
        // in OnDestroy must stay, or EventMgr keeps a reference to a destroyed object.
        Singleton<EventMgr>.Instance.AddListener(this, "ChangeLanguageMsg");
    }

    void Start()
    {
        // Without a UISprite no name is computed, and the parent button is left untouched as well.
        if (_mSprite != null)
        {
            string str = string.Empty;

            switch (logoType)
            {
                case LogoType.type1:
                    str = this.getlogoName();
                    break;
                case LogoType.type2:
                    str = this.getlogoName() + "2";
                    break;
            }

            _mSprite.spriteName = str;
            // GetComponentInParent checks this GameObject before its parents, so a button on the
            // same object is updated too; its normal-state sprite name is kept equal to the logo
            // just set.
            UIButton btn = gameObject.GetComponentInParent<UIButton>();
            if (btn != null)
            {
                btn.normalSprite = str;
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }

    /// <summary>
    /// Acts only on a "ChangeLanguageMsg" with no payload, on a type2 logo, for the single
    /// logoChoice handled below. It picks "BSFB_LHDB2" or "BSFB_LHDB_12" by LanguageType and leaves
    /// the sprite unchanged for any other language. It writes only the sprite, not the parent
    /// button's normalSprite, and always returns false.
    /// </summary>
    public virtual bool HandleEvent(string eventName, object eventData1 = null,
        object eventData2 = null, object eventData3 = null)
    {

        if (eventData1 == null && eventName == "ChangeLanguageMsg" && this.logoType == LogoType.type2)
        {
            switch (AndroidEvent.logoChoice)
            {
                case AndroidEvent.LogoChoice.宝石风暴之连环夺宝:
                    {

                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                            _mSprite.spriteName = "BSFB_LHDB2";
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                            _mSprite.spriteName = "BSFB_LHDB_12";

                        break;
                    }

            }
        }
        return false;
    }

    /// <summary>
    /// Maps AndroidEvent.logoChoice to a base sprite name. A choice without a case keeps the
    /// initial "BSFB_LHDB". So does a language other than "简体中文" or "繁体中文" in either of the two
    /// language-dependent cases.
    /// </summary>
    string getlogoName()
    {
        string str = "BSFB_LHDB";
        switch (AndroidEvent.logoChoice)
        {
            case AndroidEvent.LogoChoice.宝石风暴之连环夺宝:
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        str = "BSFB_LHDB";
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        str = "BSFB_LHDB_1";

                    break;
                }
            case AndroidEvent.LogoChoice.宝石风暴备案:
                {
                    str = "BSFB_BEIAN";
                    break;
                }
                //情况3:传奇夺宝
            case AndroidEvent.LogoChoice.宝石挂机之传奇夺宝:
                {
                    str = "BSGJ_CQDB";
                    break;
                }
                //情况4:大话连环夺宝
            case AndroidEvent.LogoChoice.大话连环夺宝:
                {
                    str = "DH_LHDB";
                    break;
                }

                //情况8:欢乐连环夺宝
            case AndroidEvent.LogoChoice.欢乐连环夺宝:
                {
                    str = "HL_LHDB";
                    break;
                }
            case AndroidEvent.LogoChoice.连环夺宝之宝石风暴:
                {
                    str = "LHDB_BSFB";
                    break;
                }
                //情况10:连环夺宝备案
            case AndroidEvent.LogoChoice.连环夺宝备案:
                {
                    str = "LHDB_BEIAN";
                    break;
                }
                //情况11:奇葩连环夺宝
            case AndroidEvent.LogoChoice.奇葩连环夺宝:
                {
                    str = "QP_LHDB";
                    break;
                }
                //情况12:连环夺宝风暴
            case AndroidEvent.LogoChoice.连环夺宝风暴:
                {
                    str = "ZY_LHDBFB";
                    break;
                }
                //情况13:宝石连环夺宝
            case AndroidEvent.LogoChoice.宝石连环夺宝:
                {
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        str = "ZY_BSLHDB";
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        str = "ZY_BSLHDB2";
                    break;
                }
                //情况14:连环夺宝掌娱
            case AndroidEvent.LogoChoice.连环夺宝掌娱:
                {
                    str = "ZY_LHDBZY";
                    break;
                }
                //情况15:老虎机夺宝
            case AndroidEvent.LogoChoice.老虎机夺宝:
                {
                    str = "Tiger";
                    break;
                }
                //情况16:夺宝消消乐
            case AndroidEvent.LogoChoice.夺宝消消乐:
                {
                    str = "DBXXL";
                    break;
                }
                //情况17:消灭宝石
            case AndroidEvent.LogoChoice.消灭宝石:
                {
                    str = "XMXX";
                    break;
                }
                //情况18:【夺宝】LOGO
            case AndroidEvent.LogoChoice.夺宝:
                {
                    str = "DB";
                    break;
                }
                //情况19:【电玩】LOGO
            case AndroidEvent.LogoChoice.电玩城:
                {
                    str = "ZQRJ";
                    break;
                }
                //情况20:【天天夺宝】LOGO
            case AndroidEvent.LogoChoice.天天夺宝:
                {
                    str = "TTDB";
                    break;
                }
                //情况21:【大话骰】LOGO
            case AndroidEvent.LogoChoice.大话骰:
                {
                    str = "DHS";
                    break;
                }
            // This choice uses the same name that the first case gives for "繁体中文".
            case AndroidEvent.LogoChoice.爱思助手:
                {
                    str = "BSFB_LHDB_1";
                    break;
                }
            case AndroidEvent.LogoChoice.兑兑网游:
                {
                    str = "DD_LHP";
                    break;
                }
            default:
                break;
        }
        return str;
    }

    void OnDestroy()
    {
        Singleton<EventMgr>.Instance.RemoveListener(this, "ChangeLanguageMsg");
    }
}
