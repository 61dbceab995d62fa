/*
 * Bootstraps the client as a scene-persistent singleton. Awake stores the instance, copies the
 * inspector logo choice into a static, maps the skin choice to a prefab folder and skin style, and
 * builds the global quit and tips panels from that folder. A caller then passes a JSON payload to
 * GetUniqueSerialAndConnect. It parses the serial and server name, picks a list of web addresses
 * and calls StartConnect. StartConnect picks the next address round-robin and fires independent
 * web-service requests whose callbacks fill GlobalClass. The country-code callback is the one that
 * opens the socket connection.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;

public class AndroidEvent : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives any one instance; each CreateGlobalPanel call appends the quit and
    /// tips panels it creates.
    /// </summary>
    public static List<GameObject> PanelList = new List<GameObject>();
    public ServerName servername;
    /// <summary>
    /// Copied into GlobalClass.bLoginErrorSendServer by BeginInit.
    /// </summary>
    public bool LoginErrorSendServer = false;
    public string releaseNum;
    /// <summary>
    /// Read by BeginInit to choose the prefab folder and the SkinConfig style.
    /// </summary>
    public SkinChoice skinchoice;
    /// <summary>
    /// Static copy of logoPcChoice, set during Awake by loadLogo, so it can be read without the
    /// instance.
    /// </summary>
    public static LogoChoice logoChoice;
    public LogoChoice logoPcChoice;

    /// <summary>
    /// Each member maps in BeginInit to a prefab folder name and a SkinConfig.SkinStyle; 掌鱼 maps to
    /// the style named 掌娱.
    /// </summary>
    public enum SkinChoice
    {
        官网,
        手心,
        立讯,
        掌鱼,
        lannetra,
    }

    public enum LogoChoice
    {
        宝石风暴之连环夺宝,
        宝石风暴备案,
        宝石挂机之传奇夺宝,
        大话连环夺宝,
        欢乐连环夺宝,
        连环夺宝之宝石风暴,
        连环夺宝备案,
        奇葩连环夺宝,
        连环夺宝风暴,
        宝石连环夺宝,
        连环夺宝掌娱,
        老虎机夺宝,
        夺宝消消乐,
        消灭宝石,
        夺宝,
        电玩城,
        天天夺宝,
        大话骰,
        爱思助手,
        lannetra,
        兑兑网游
    }

    public string UniqueSerial = string.Empty;
    public string LuaVersion = string.Empty;
    /// <summary>
    /// When non-empty, the country-code callback in StartConnect connects the socket to this
    /// address instead of calling SocketConnect.
    /// </summary>
    public string ServerAddress = string.Empty;
    public bool getPwd = true;

    /// <summary>
    /// Assigned in Awake; GetInstance returns null before any AndroidEvent has woken.
    /// </summary>
    private static AndroidEvent _instance;

    public static AndroidEvent GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Set by BeginInit and used by CreateGlobalPanel to build Resources paths, so BeginInit has to
    /// run first.
    /// </summary>
    private string str_FolderName;
    /// <summary>
    /// Filled by GetUniqueSerialAndConnect from the server name and consumed one entry at a time by
    /// getWebName.
    /// </summary>
    private string[] str_WebNameList;
    private string _WebPort;

    /// <summary>
    /// Member names match the server-name strings that GetUniqueSerialAndConnect switches on.
    /// </summary>
    public enum ServerName
    {
        bsfb11,
        bsfb10,
        bsfb155,
        bsfb133,
    }

    // Use this for initialization
    void Awake()
    {
        Debug.Log("androidevents awake");
        // Set first so the singleton is available to anything the following steps trigger.
        _instance = this;
        // Keeps this object, and with it the singleton, alive across scene loads.
        DontDestroyOnLoad(this);
        GlobalClass.HallClass.isOpenSignInPanel = true;
        loadLogo();
        // Has to precede CreateGlobalPanel, which builds its prefab paths from the folder name
        // chosen here.
        BeginInit();
        CreateGlobalPanel();
    }

    private void CreateGlobalPanel()
    {
        // For skin 官网 the path is "GlobalPanelPrefabs/BSFB_LHDB_ZYL/QuitPanel"; the cast result is
        // null if no prefab exists there.
        GameObject quitPanelRes =
            (GameObject) Resources.Load("GlobalPanelPrefabs/" + str_FolderName + "/QuitPanel");
        // Spawned at z = -2 with this object's rotation; scale and parent are set in the loop
        // below.
        GameObject QuitPanel = (GameObject) Instantiate(quitPanelRes, new Vector3(0, 0, -2f), transform.rotation);
        PanelList.Add(QuitPanel);

        GameObject TipsPanelRes =
            (GameObject) Resources.Load("GlobalPanelPrefabs/" + str_FolderName + "/TipsPanel");
        GameObject TipsPanel = (GameObject) Instantiate(TipsPanelRes, new Vector3(0, 0, -2f), transform.rotation);
        PanelList.Add(TipsPanel);
        ////__________________________   获取根节点下 触控的比率  赋值到 生成对象下
        //创建用于根节点
        GameObject go_UIRoot = GameObject.Find("UI Root");
        // A persistent root, so the panels parented under it survive scene loads too.
        GameObject go_GlobalPanelRoot = new GameObject("GlobalPanelRoot");
        DontDestroyOnLoad(go_GlobalPanelRoot);
        // Walks the whole static list, so panels added by any earlier call are re-scaled and
        // re-parented as well.
        foreach (GameObject panel in PanelList)
        {
            // Copies the UI Root scale so the panels match the screen scaling of the existing UI;
            // this needs an object named "UI Root" in the scene.
            panel.transform.localScale = go_UIRoot.transform.localScale;
            panel.transform.parent = go_GlobalPanelRoot.transform;
        }
    }

    void Start()
    {
        // Start runs after Awake, so the panels and skin exist before the plugin Init event fires
        // with an empty payload.
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.Init, string.Empty);
    }

    private void BeginInit()
    {
        // Stops the device screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        debug.Log("Test");
        GlobalClass.bLoginErrorSendServer = LoginErrorSendServer;
        //设置界面
        switch (skinchoice)
        {
            case SkinChoice.官网:
                str_FolderName = "BSFB_LHDB_ZYL";
                SkinConfig.getInstance().SetSkinStyle(SkinConfig.SkinStyle.官网);
                break;

            case SkinChoice.手心:
                str_FolderName = "LHDB_BSFB_VelviMex";
                SkinConfig.getInstance().SetSkinStyle(SkinConfig.SkinStyle.手心);
                break;

            case SkinChoice.立讯:
                str_FolderName = "BSGJ_CQDB_JalleTec";
                SkinConfig.getInstance().SetSkinStyle(SkinConfig.SkinStyle.立讯);
                break;

            case SkinChoice.掌鱼:
                str_FolderName = "LHDBFB_RentaTix";
                SkinConfig.getInstance().SetSkinStyle(SkinConfig.SkinStyle.掌娱);
                break;

            case SkinChoice.lannetra:
                str_FolderName = "BSFB_DDW_ATT";
                SkinConfig.getInstance().SetSkinStyle(SkinConfig.SkinStyle.lannetra);
                break;

            // Covers values outside the declared members: it falls back to the 官网 folder but
            // leaves the skin style unset.
            default:
                str_FolderName = "BSFB_LHDB_ZYL";
                break;
        }
    }


    /// <summary>
    /// Expects a JSON object with UniqueSerial and ServerName keys and an optional AnySDK key. It
    /// sets up the serial, chooses the address list and then starts connecting.
    /// </summary>
    public void GetUniqueSerialAndConnect(string str)
    {
        // Resets ShowWay to -1 before anything from the payload is applied.
        GetWay("-1");
        debug.Log(str);
        JsonData json = JsonMapper.ToObject(str);
        if (str == string.Empty)
        {
            // An empty payload ends the application instead of connecting.
            debug.LogError("唯一码为空 初始化有误");
            Application.Quit();
            return;
        }
        if (json.Keys.Contains("AnySDK") && !json["AnySDK"].Equals("-1"))
        {
            debug.LogWarning("Android初始化唯一码为空");
            // Creates a MyAnySDK component on a new object and starts it with the integer value of
            // the AnySDK key.
            MyAnySDK myAnySDK = new GameObject("MyAnySDK").AddComponent<MyAnySDK>();
            myAnySDK.getStart(int.Parse(json["AnySDK"].ToString()));
        }

        SDKManager.getLanguageCode();
        GlobalClass.GameInfoForConfig.UniqueSerial = json["UniqueSerial"].ToString();
        // The serial is split on '-' and each part parsed as an int; "3-12-7" gives {3, 12, 7}. A
        // non-numeric part makes int.Parse throw FormatException.
        string[] uniqueSerial = GlobalClass.GameInfoForConfig.UniqueSerial.Split('-');
        GlobalClass.GameInfoForConfig.UniqueSerialInfo = new int[uniqueSerial.Length];
        for (int i = 0; i < uniqueSerial.Length; i++)
        { 
            GlobalClass.GameInfoForConfig.UniqueSerialInfo[i] = int.Parse(uniqueSerial[i]);
        }

        string serverName = json["ServerName"].ToString();
        // Reset before the switch, so a server name with no matching case leaves an empty list.
        str_WebNameList = new string[0];
        _WebPort = string.Empty;
        // Placed first in the bsfb11 list, so it is the first address getWebName picks.
        string mainWebName = "http://primary.gameserver.example:8089";
        switch (serverName)
        {
            case "bsfb11":
                str_WebNameList = new[]
                {
                    mainWebName,
                    "http://backup.gameserver.example:8089",
                    "http://203.0.113.10:8089",
                    "http://203.0.113.11:8089",
                    "http://mirror.gameserver.example:8089"
                };
                break;
            case "bsfb10":
                str_WebNameList = new[] {"http://secondary.gameserver.example:8017"};
                break;
            case "bsfb155":
                str_WebNameList = new[] {"http://203.0.113.12:8017"};
                break;
            case "bsfb133":
                str_WebNameList = new[] {"http://203.0.113.13:80"};
                break;
        }
        StartConnect();
    }

    /// <summary>
    /// Requests the sharing configuration for the current serial. Every key in the reply is
    /// optional, and a missing key leaves the earlier GlobalClass value in place.
    /// </summary>
    public void getShareInfo()
    {
        SendMsgForWebService.GetShareInfo(GlobalClass.GameInfoForConfig.UniqueSerial,
            delegate(string result)
            {
                debug.Log(result);
                JsonData json = JsonMapper.ToObject(result);
                if (json.Keys.Contains("Wx_WebUrl"))
                {
                    GlobalClass.ShareInfo.WXShareURL = json["Wx_WebUrl"].ToString();
                }
                if (json.Keys.Contains("Wx_Title"))
                {
                    GlobalClass.ShareInfo.WXShareTitle = json["Wx_Title"].ToString();
                }
                if (json.Keys.Contains("Wx_Content"))
                {
                    GlobalClass.ShareInfo.WXShareContent = json["Wx_Content"].ToString();
                }
                if (json.Keys.Contains("QQ_Title"))
                {
                    GlobalClass.ShareInfo.QQShareTitle = json["QQ_Title"].ToString();
                }
                if (json.Keys.Contains("QQ_Content"))
                {
                    GlobalClass.ShareInfo.QQShareContent = json["QQ_Content"].ToString();
                }
                if (json.Keys.Contains("QQ_WebUrl"))
                {
                    GlobalClass.ShareInfo.QQShareURL = json["QQ_WebUrl"].ToString();
                }
                if (json.Keys.Contains("QQ_PicUrl"))
                {
                    GlobalClass.ShareInfo.QQSharePicURL = json["QQ_PicUrl"].ToString();
                }
                if (json.Keys.Contains("IsOpenWx"))
                {
                    // Only the exact string "0" hides sharing; any other value shows it.
                    GlobalClass.SDKType.bShowShare = (json["IsOpenWx"].ToString().Equals("0")) ? false : true;
                }
                if (json.Keys.Contains("DownLoadUrl"))
                {
                    GlobalClass.ShareInfo.DownLoadURL = json["DownLoadUrl"].ToString();
                }
                debug.Log("GetShareInfo ");
            }
            );
    }

    /// <summary>
    /// The argument is not used; the web-service reply is passed unchanged to
    /// SDKManager.setWxConfig.
    /// </summary>
    public void GetWxConfig(string _str_message)
    {
        SendMsgForWebService.GetWxConfig(GlobalClass.GameInfoForConfig.UniqueSerial,
            delegate(string result)
            {
                debug.Log(result);
                SDKManager.setWxConfig(result);
            }
            );
    }

    public void GetWay(string i)
    {
        // int.Parse throws on non-numeric input; GetUniqueSerialAndConnect passes "-1".
        GlobalClass.GameInfoForConfig.ShowWay = int.Parse(i);
        debug.Log("ShowWay == " + GlobalClass.GameInfoForConfig.ShowWay);
    }


    /// <summary>
    /// Kept between calls, so each getWebName call advances to the next address.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// The break means the loop body runs once per call, taking the entry at index and then
    /// advancing. With five addresses, successive calls pick entries 0, 1, 2, 3, 4 and then wrap
    /// back to 0.
    /// </summary>
    private void getWebName(string[] str_WebNameList)
    {
        while (index <= str_WebNameList.Length)
        {
            if (index == str_WebNameList.Length)
            {
                index = 0;
            }
            string WebName = str_WebNameList[index];
            ServerClass.str_WebName = WebName;
            index++;
            debug.Log("网站域名: " + ServerClass.str_WebName);
            break;
        }
    }

    /// <summary>
    /// Every request below is sent without waiting for the others, so their callbacks can complete
    /// in any order. Only the country-code callback opens the socket, so the connection waits for
    /// that reply alone.
    /// </summary>
    public void StartConnect()
    {
        GlobalClass.UserInfo.isguest = false;
        string savedLanguageCode = PlayerPrefs.GetString("LanguageConfig");
        // A saved language code overrides the current one. Codes 1001 and 1002 set the display
        // label; any other code leaves LanguageType unchanged.
        if (!string.IsNullOrEmpty(savedLanguageCode))
            GlobalClass.GameInfoForConfig.LanguageCode = savedLanguageCode;
        if (GlobalClass.GameInfoForConfig.LanguageCode == "1001")
        {
            GlobalClass.GameInfoForConfig.LanguageType = "简体中文";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageCode == "1002")
        {
            GlobalClass.GameInfoForConfig.LanguageType = "繁体中文";
        }
        // Picks ServerClass.str_WebName before any of the requests below are sent.
        getWebName(str_WebNameList);
        SendMsgForWebService.ChecekUSAIP(
            delegate(string result)
            {
                debug.Log(result);
                // Only the exact reply "0" clears the flag; any other reply, including an error
                // text, sets it.
                if (result == "0")
                {
                    GlobalClass.LoginClass.isUSAIP = false;
                }
                else
                {
                    GlobalClass.LoginClass.isUSAIP = true;
                }
            }
            );

        SendMsgForWebService.GetLoginTipConfig(
            delegate(string result)
            {
                debug.Log(result);
                // A reply starting with "error" counts as a failure and clears the tip; any other
                // reply is wrapped in [u] tags.
                if (!result.StartsWith("error"))
                {
                    GlobalClass.GameInfoForConfig.PhoneLoginTips = "[u]" + result + "[/u]";
                }
                else
                {
                    GlobalClass.GameInfoForConfig.PhoneLoginTips = string.Empty;
                }
            }
            );
        getShareInfo();
        //获得国家代码
        SendMsgForWebService.GetCountryCode(
            delegate(string result)
            {
                debug.Log(result);
                GlobalClass.GameInfoForConfig.CountryCodeStr = result;
                GlobalClass.GameInfoForConfig.CountryCodeJsonData = JsonMapper.ToObject(result);
                // The count of entries in the parsed country-code data, stored alongside the raw
                // string and the parsed object.
                GlobalClass.GameInfoForConfig.CountryCodeCount = GlobalClass.GameInfoForConfig.CountryCodeJsonData.Count;

                if (!string.IsNullOrEmpty(ServerAddress))
                {
                    SocketWork.socketWork.ConnectServer(ServerAddress);
                }
                else
                {
                    SocketWork.socketWork.SocketConnect();
                }
            }
            );
        SendMsgForWebService.GetBindPhoneRemind(
            delegate(string result)
            {
                JsonData json = JsonMapper.ToObject(result);
                if (json.Keys.Contains("number"))
                {
                    // long.TryParse sets BindPhoneRemind to 0 when the value is not a number.
                    long.TryParse(json["number"].ToString(), out GlobalClass.LoginClass.BindPhoneRemind);
                    debug.Log("BindPhoneRemind=" + GlobalClass.LoginClass.BindPhoneRemind);
                }
            });


        SendMsgForWebService.GetMoreGameList(GlobalClass.GameInfoForConfig.UniqueSerial,
            delegate(string result)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    JsonData jsonData = JsonMapper.ToObject(result);
                    // Only "1" turns the feature on. The games array is replaced only when Data is
                    // a non-empty array; otherwise the previous array stays.
                    GlobalClass.LoginClass.IsOpenMoGame = jsonData["IsOpen"].ToString() == "1";
                    JsonData json = jsonData["Data"];
                    if (json.IsArray && json.Count > 0)
                    {
                        GlobalClass.LoginClass.games = new GlobalClass.MoGame[json.Count];
                        for (int i = 0; i < json.Count; i++)
                        {
                            GlobalClass.LoginClass.games[i] = new GlobalClass.MoGame(json[i]["name"].ToString(),
                                json[i]["link"].ToString(), json[i]["path"].ToString());
                        }
                        debug.Log("新游戏个数" + json.Count);
                    }
                }
            }
            );

        SendMsgForWebService.GetLhdbExRoomConfig(GlobalClass.GameInfoForConfig.UniqueSerial,
            delegate(string result)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    JsonData jsonData = JsonMapper.ToObject(result);
                    // Field1 becomes the line limit and Field2 the point limit; a non-numeric
                    // value makes int.Parse throw.
                    GlobalClass.GameClass.LineMax = int.Parse(jsonData["Field1"].ToString());
                    GlobalClass.GameClass.PointMax = int.Parse(jsonData["Field2"].ToString());
                    debug.Log("线数上限=" + GlobalClass.GameClass.LineMax + ",点数上限=" + GlobalClass.GameClass.PointMax);
                }
            }
            );
        SendMsgForWebService.GetSmallRecharge(GlobalClass.GameInfoForConfig.UniqueSerial,
            delegate(string result)
            {
                // Stored as the raw reply string, with no parsing.
                GlobalClass.LoginClass.SmallRecharge = result;
            }
            );
    }


    /// <summary>
    /// In debug mode it loads the language XML synchronously from the app content path. Otherwise
    /// it prefers a copy under DataPath, and if none exists it reads from the content path through
    /// a coroutine. Each path ends with the document going to LanguageMgr.CreateXML.
    /// </summary>
    private void ReadLanguageConfigXML()
    {
        XmlDocument XmlDoc = new XmlDocument();
        // With no resolver, the document does not fetch external DTDs or entities while loading.
        XmlDoc.XmlResolver = null;
        string filepath = string.Empty;
        if (AppConst.DebugMode)
        {
            filepath = Util.AppContentPath() + "Config_Language.xml";
            XmlDoc.Load(filepath);
            debug.Log("ReadXMLInStreamAsset path: " + filepath);
            LanguageMgr.GetInstance().CreateXML(XmlDoc);
        }
        else
        {
            filepath = Util.DataPath + "Config_Language.xml";
            bool isExists = System.IO.File.Exists(filepath);
            if (!isExists)
            {
                filepath = Util.AppContentPath() + "Config_Language.xml";
                // Started by method name, so the string must match the coroutine's name exactly.
                StartCoroutine("ReadXMLInStreamAsset", filepath);
            }
            else
            {
                XmlDoc.Load(filepath);
                debug.Log("ReadXMLInStreamAsset path: " + filepath);
                LanguageMgr.GetInstance().CreateXML(XmlDoc);
            }
        }
    }

    private System.Collections.IEnumerator ReadXMLInStreamAsset(string path)
    {
        debug.Log("ReadXMLInStreamAsset path: " + path);
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        WWW www = new WWW(path);
        // Suspends the coroutine until the download finishes; the text is parsed only after that.
        yield return www;
        debug.Log("LanguageConfigXML: " + www.text);
        xmlDoc.LoadXml(www.text);
        LanguageMgr.GetInstance().CreateXML(xmlDoc);
        www.Dispose();
    }

    private void loadLogo()
    {
        // Copies the inspector's logoPcChoice into the static logoChoice through setLogoChoice.
        LogoChoice choice = logoPcChoice;
        setLogoChoice(choice);
    }

    private void setLogoChoice(LogoChoice choice)
    {
        logoChoice = choice;
    }
}
