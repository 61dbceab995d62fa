/*
 * Runs the phone treasure-search scene, in which a fireball drops through rows of cubes into one
 * of five prize slots. Awake caches the scene objects and wires the buttons, and Start resets the
 * board, shuffles the five prize labels and sets the experience-mode UI. The Begin button or Enter
 * sends request 103, and OnExtensionResponse turns the reply into a target slot and raises
 * issearchBegin. Update then builds a three-step path and releases the ball, NextFloor steers it
 * sideways at each cube and settles the result at a final cube, and Clearing reports the outcome.
 * Restart sends 109, whose reply leads to 100, whose reply loads the next scene; all progress is
 * shared through searchClass and static GlobalClass fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Client.UIScript;
using LitJson;

public class SearchPanelController_Phone : MonoBehaviour {
    /// <summary>
    /// Static handle to the live controller, set in Awake; it points at whichever instance woke
    /// last.
    /// </summary>
    public static SearchPanelController_Phone searchpanelcontroller;
    public UIElement_Phone.ClearingElement ClearingUI = new UIElement_Phone.ClearingElement();
    public UIElement_Phone.TipsElement TipsUI = new UIElement_Phone.TipsElement();
    public UIElement_Phone.SearchElement SearchUI = new UIElement_Phone.SearchElement();
    public GlobalClass.SearchClass searchClass = new GlobalClass.SearchClass();
    /// <summary>
    /// Panels that SearchScene_InitUI hides once their children have been cached.
    /// </summary>
    private List<GameObject> PanelList = new List<GameObject>();
    private List<UIPlaySound> SoundVolumeList = new List<UIPlaySound>(); 

    private void Awake()
    {
        // The static handle is set before anything else in Awake.
        searchpanelcontroller = this;
        // UI lookup must come first: the button wiring on the next line reads the button objects
        // it caches.
        SearchScene_InitUI();
        Search_AddButtonEnvent();
        // Search_Init finds the fireball, so the gravity switch that follows it depends on this
        // call coming first.
        Search_Init();
        //火球不应有重力，否则会失真
        searchClass.Go_fireBall.GetComponent<Rigidbody>().useGravity = false;

		//返回后销毁大厅的窗口
		UIMgr.GetInstance().DestroyAllWindow();
    }

    private void Start()
    {
        // Reports the start of the "Search_Phone" level to the SDK; the Tips button later reports
        // a failure under the same name.
        PluginsSDK.StartLevel("Search_Phone");
        //背景音乐
        if (MusicSwitch.GetPlayMusic())
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.BG2);//播放背景音乐
        }
        else
        {
            MusicSwitch.musicSwitch(MusicSwitch.playMusicName.None);
        }

        //奖励几台闪灯
        SearchUI.Hold.SetActive(false);
        SearchUI.Go_Sprite_win.SetActive(false);
        // The dragon-ball effect stays hidden until NextFloor reaches a final cube.
        searchClass.Go_longzhu.SetActive(false);

        //可行路径
        searchClass.str_available = new string[5][][]; 
        GlobalClass.SearchClass.str_colliderName = string.Empty;
        searchClass.issearchBegin = false;
        // Each str_available[t] holds, for target slot t, three rows of allowed cube IDs, where
        // the first digit is the row and the second is the column. For example, with target 2 the
        // last row may be "31" or "32". getPath walks these rows from the bottom up.
        searchClass.str_available[0] = new string[3][] { new string[] { "10" }, new string[] { "20" }, new string[] { "30" } };
        searchClass.str_available[1] = new string[3][] { new string[] { "10", "11" }, new string[] { "20", "21" }, new string[] { "30", "31" } };
        searchClass.str_available[2] = new string[3][] { new string[] { "10", "11" }, new string[] { "20", "21", "22" }, new string[] { "31", "32" } };
        searchClass.str_available[3] = new string[3][] { new string[] { "10", "11" }, new string[] { "21", "22" }, new string[] { "32", "33" } };
        searchClass.str_available[4] = new string[3][] { new string[] { "11" }, new string[] { "22" }, new string[] { "33" } };

        //初始化火球位置及速度
        searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        // The ball is parked at a fixed start point with zero velocity and no gravity, so it waits
        // until Update switches gravity on.
        searchClass.Go_fireBall.transform.localPosition = new Vector3(1.6f, 2.5f, 2f);
        searchClass.Go_fireBall.GetComponent<Rigidbody>().useGravity = false;

        //随机选取5种宝物
        System.Random Sequence = new System.Random();
        // Five random bytes act as sort keys for the prize strings.
        byte[] Sequence_Byte = new byte[5];
        Sequence.NextBytes(Sequence_Byte);
        // Sorting the keys reorders the first five str_dragonOption entries in step with them,
        // which shuffles which prize sits in which slot. Tied bytes still yield a valid
        // permutation.
        Array.Sort<byte, string>(Sequence_Byte, GlobalClass.SearchClass.str_dragonOption);

        //更新界面
        SearchUI.Label_winSlot0.text = GlobalClass.SearchClass.str_dragonOption[0];
        // Slot labels 0 to 4 show the shuffled prizes left to right. The 103 reply later finds its
        // slot by matching against this same order.
        SearchUI.Label_winSlot1.text = GlobalClass.SearchClass.str_dragonOption[1];
        SearchUI.Label_winSlot2.text = GlobalClass.SearchClass.str_dragonOption[2];
        SearchUI.Label_winSlot3.text = GlobalClass.SearchClass.str_dragonOption[3];
        SearchUI.Label_winSlot4.text = GlobalClass.SearchClass.str_dragonOption[4];

        //宝物旋转
        foreach (Transform Jewel_Child in searchClass.Go_Jewel_Objs.transform)
        {
            // Starts each jewel spinning through SendMessage; OnBeginPress stops them through
            // Piece.isRotate.
            Jewel_Child.gameObject.SendMessage("StartRotate");
        }

        //接收键盘
        searchClass.isbeginListen = true;
        // While isbeginListen is true, Update treats Enter or keypad Enter as a press of Begin.
        searchClass.isshowTip = false;
        GlobalClass.GameClass.isquitAtOnce = false;
        // The score labels start from the values saved at the end of the previous round, in
        // NextFloor's default branch.
        SearchUI.Label_Slot.text = GlobalClass.UserInfo.str_Search_lastSlotScore;
        SearchUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Search_lastTodayScore;
        SearchUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Search_lastTotalScore;

        //设置语言
        LanguageMgr.GetInstance().SetLabelValueInPanel(transform);
        // Language text is applied both to this panel's hierarchy and to everything under the
        // object named UICamera.
        LanguageMgr.GetInstance().SetLabelValueInPanel(GameObject.Find("UICamera").transform);

        // 如果是体验
        if (GlobalClass.GameClass.isexperience)
        {
            // In experience mode, the slot score label is forced to "0" and does not show the
            // saved value.
            SearchUI.Label_Slot.text = "0";
        }


        //设置显示UI
        GameObject _SpriteAllObj = SearchUI.Go_SearchPanel.transform.Find("SpriteAll").gameObject;
        // These children come in pairs shown in opposite modes: SpriteAll, Spritestage, Sprite (9)
        // and the Ex labels appear only in experience mode, and the two textures and plain labels
        // appear only outside it.
        GameObject _SpritestageObj = SearchUI.Go_SearchPanel.transform.Find("Spritestage").gameObject;
        GameObject _label_texture = SearchUI.Go_SearchPanel.transform.Find("label_texture").gameObject;
        GameObject _label_texture1 = SearchUI.Go_SearchPanel.transform.Find("label_texture (1)").gameObject;
        GameObject _Sprite = SearchUI.Go_SearchPanel.transform.Find("Sprite (9)").gameObject;
        GameObject _ClearTo1XC = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_2Ex").gameObject;
        GameObject _ClearTo2XC = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_3Ex").gameObject;
        GameObject _ClearTo1 = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_2").gameObject;
        GameObject _ClearTo2 = ClearingUI.Go_ClearingPanel.transform.Find("Bg_Clearing/Label_3").gameObject;
        _SpriteAllObj.SetActive(GlobalClass.GameClass.isexperience);
        _SpritestageObj.SetActive(GlobalClass.GameClass.isexperience);
        _label_texture.SetActive(!GlobalClass.GameClass.isexperience);
        _label_texture1.SetActive(!GlobalClass.GameClass.isexperience);
        _Sprite.SetActive(GlobalClass.GameClass.isexperience);
       _ClearTo1XC.SetActive(GlobalClass.GameClass.isexperience);
       _ClearTo2XC.SetActive(GlobalClass.GameClass.isexperience);
       _ClearTo1.SetActive(!GlobalClass.GameClass.isexperience);
       _ClearTo2.SetActive(!GlobalClass.GameClass.isexperience);
    }

    #region  ------------- Private_Functions  ------------

    /// <summary>
    /// 初始化界面UI控件
    /// </summary>
    private void SearchScene_InitUI()
    {
        //主面板
        ClearingUI.Go_ClearingPanel = GameObject.Find("ClearingPanel");
        // GameObject.Find returns only active objects, so every panel must still be active here.
        // They are hidden only at the end of this method.
        SearchUI.Go_SearchPanel = GameObject.Find("SearchPanel");
        TipsUI.TipsPanel = GameObject.Find("TipsPanel");
        PanelList.Add(TipsUI.TipsPanel);
        PanelList.Add(ClearingUI.Go_ClearingPanel);
        //搜宝面板
        SearchUI.Label_Slot = SearchUI.Go_SearchPanel.transform.Find("Label_Slot").GetComponent<UILabel>();
        // The labels are found by child path under each panel, so renaming a child in the scene
        // breaks the lookup with a null reference.
        SearchUI.Label_TodayScore = SearchUI.Go_SearchPanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
        SearchUI.Label_TotalScore = SearchUI.Go_SearchPanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();
        SearchUI.Label_QQ = SearchUI.Go_SearchPanel.transform.Find("Bg_Search/Label").GetComponent<UILabel>();
        GameObject _BtnBeginPanel = GameObject.Find("BtnBeginPanel");
        SearchUI.Btn_BeginSearch = _BtnBeginPanel.transform.Find("Btn_BeginSearch").gameObject;
        SearchUI.Go_Sprite_win = _BtnBeginPanel.transform.Find("Sprite_win").gameObject;
        SearchUI.Label_winSlot0 = _BtnBeginPanel.transform.Find("Label_winSlot0").GetComponent<UILabel>();
        SearchUI.Label_winSlot1 = _BtnBeginPanel.transform.Find("Label_winSlot1").GetComponent<UILabel>();
        SearchUI.Label_winSlot2 = _BtnBeginPanel.transform.Find("Label_winSlot2").GetComponent<UILabel>();
        SearchUI.Label_winSlot3 = _BtnBeginPanel.transform.Find("Label_winSlot3").GetComponent<UILabel>();
        SearchUI.Label_winSlot4 = _BtnBeginPanel.transform.Find("Label_winSlot4").GetComponent<UILabel>();
        // Hold is the highlight that NextFloor moves under the winning slot.
        SearchUI.Hold = _BtnBeginPanel.transform.transform.FindChild("Hold").gameObject;
        //结算面板
        ClearingUI.Btn_BackHall = ClearingUI.Go_ClearingPanel.transform.Find("Btn_BackHall").gameObject;
        ClearingUI.Btn_Restart = ClearingUI.Go_ClearingPanel.transform.Find("Btn_Restart").gameObject;
        ClearingUI.Label_TodayScore = ClearingUI.Go_ClearingPanel.transform.Find("Label_TodayScore").GetComponent<UILabel>();
        ClearingUI.Label_TotalScore = ClearingUI.Go_ClearingPanel.transform.Find("Label_TotalScore").GetComponent<UILabel>();
        //错误提示面板
        TipsUI.Label_Tips = TipsUI.TipsPanel.transform.Find("Label_Tips").GetComponent<UILabel>();
        TipsUI.Btn_TipsSure = TipsUI.TipsPanel.transform.Find("Btn_TipsSure").gameObject;

        // Tips and Clearing are hidden only after all their children are cached, because Find
        // would no longer reach them once inactive.
        for (int i = 0; i < PanelList.Count; i++)
        {
            PanelList[i].SetActive(false);
        }
    }

    /// <summary>
    /// 添加按钮事件接口
    /// </summary>
    public void Search_AddButtonEnvent()
    {
        // NGUI click handlers are bound to the cached buttons. Each assignment replaces any
        // earlier onClick delegate on that object.
        UIEventListener.Get(SearchUI.Btn_BeginSearch).onClick = OnBtn_BeginSearchClick;
        UIEventListener.Get(ClearingUI.Btn_BackHall).onClick = OnBtn_BackHallClick;
        UIEventListener.Get(ClearingUI.Btn_Restart).onClick = OnBtn_RestartClick;
        UIEventListener.Get(TipsUI.Btn_TipsSure).onClick = OnBtn_TipsSureClick;
    }

    /// <summary>
    /// 初始化参数
    /// </summary>
    private void Search_Init()
    {
        // The fireball, dragon-ball effect and jewel root are looked up by name and shared through
        // searchClass with Start, Update and NextFloor.
        searchClass.Go_fireBall = GameObject.Find("fireball");
        searchClass.Go_longzhu = GameObject.Find("longzhu");
        searchClass.Go_Jewel_Objs = GameObject.Find("Jewel_Objs");

        //路径初始化
        searchClass.Go_Cube0 = GameObject.Find("Cube0");
        searchClass.Go_Cube1 = GameObject.Find("Cube1");
        searchClass.Go_Cube2 = GameObject.Find("Cube2");
        searchClass.Go_Cube3 = GameObject.Find("Cube3");
        searchClass.Go_Cube4 = GameObject.Find("Cube4");

        // Loads the sound clip that NextFloor plays when the ball lands.
        GlobalClass.MusicInfo.Go_Radio_DragonBallTo = (AudioClip)Resources.Load("MusicPrefabs/DragonBallTo");

        SearchUI.Label_QQ.text = GlobalClass.GameInfoForConfig.QQ;
    }

    #endregion  ------------- Private_Functions  ------------  

    #region  ------------- States of Search  ------------

    /// <summary>
    /// 开始搜宝逻辑
    /// </summary>
    private void Update()
    {
        // issearchBegin is raised by the 103 reply. It is cleared in the same frame, so the path
        // is built and the ball released once per reply.
        if (searchClass.issearchBegin)
        {
            getPath();
            foreach (string str in searchClass.str_path) 
            {
                print(str);
            }
            // Turning gravity on and waking the rigidbody starts the fall. WakeUp matters because
            // a resting body may be asleep and would not react to the change.
            searchClass.Go_fireBall.GetComponent<Rigidbody>().useGravity = true;
            searchClass.Go_fireBall.GetComponent<Rigidbody>().WakeUp();
            searchClass.issearchBegin = false;
        }

        if(searchClass.isbeginListen)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnBeginPress();
            }

        }
    }

    /// <summary>
    /// 开始搜宝
    /// </summary>
    private void OnBeginPress()
    {
        // Hiding the button and stopping the jewels happen on the client before the server answers
        // request 103.
        SearchUI.Btn_BeginSearch.SetActive(false);
        foreach (Transform Jewel_Child in searchClass.Go_Jewel_Objs.transform) 
        {
            Jewel_Child.gameObject.GetComponent<Piece>().isRotate = false;
        }
        //向服务器发送搜宝请求
        JsonEvent.SendJsonMsg(103);
    }

    /// <summary>
    /// 生成移动路径
    /// </summary>
    private void getPath()
    {
        // Builds str_path bottom-up as row 1, row 2 and row 3 cube IDs, read from str_available
        // for int_targetPos. Each upper step is limited to the cubes that connect to the step
        // below it.
        searchClass.str_path = new string[3];
        // A last row with a single option needs no coin flip; this is true for targets 0 and 4,
        // which allow only "30" or "33".
        if (searchClass.str_available[searchClass.int_targetPos][2].Length == 1)
        {
            searchClass.str_path[2] = searchClass.str_available[searchClass.int_targetPos][2][0];
        }
        else
        {
            // Each coin flip reseeds UnityEngine.Random with int_counter and then bumps it. The
            // result therefore depends only on the counter value, and successive flips use
            // different seeds.
            UnityEngine.Random.seed = searchClass.int_counter;
            searchClass.int_counter++;
            float _massRandom = UnityEngine.Random.value;
            if (_massRandom <= 0.5f)
            {
                searchClass.str_path[2] = searchClass.str_available[searchClass.int_targetPos][2][0];
            }
            else
            {
                searchClass.str_path[2] = searchClass.str_available[searchClass.int_targetPos][2][1];
            }
        }

        // Edge cubes have one parent: "30" can only come from "20", and "33" only from "22".
        // Middle cubes choose between two neighbours at 50/50.
        if (searchClass.str_path[2] == "30")
        {
            searchClass.str_path[1] = "20";
        }
        else if(searchClass.str_path[2] == "33")
        {
            searchClass.str_path[1] = "22";
        }
        else if (searchClass.str_path[2] == "31")
        {
            UnityEngine.Random.seed = searchClass.int_counter;
            searchClass.int_counter++;
            float _massRandom = UnityEngine.Random.value;
            if (_massRandom <= 0.5f)
            {
                searchClass.str_path[1] = "20";
            }
            else
            {
                searchClass.str_path[1] = "21";
            }
        }
        else if (searchClass.str_path[2] == "32")
        {
            UnityEngine.Random.seed = searchClass.int_counter;
            searchClass.int_counter++;
            float _massRandom = UnityEngine.Random.value;
            if (_massRandom <= 0.5f)
            {
                searchClass.str_path[1] = "21";
            }
            else
            {
                searchClass.str_path[1] = "22";
            }
        }

        // The same rule applies one row up. For example, target 2 with "32" then "21" still flips
        // between "10" and "11"; with "22" it is fixed to "11".
        if(searchClass.str_path[1] == "20")
        {
            searchClass.str_path[0] = "10";
        }
        else if(searchClass.str_path[1] == "22")
        {
            searchClass.str_path[0] = "11";
        }
        else if (searchClass.str_path[1] == "21")
        {
            UnityEngine.Random.seed = searchClass.int_counter;
            searchClass.int_counter++;
            float _massRandom = UnityEngine.Random.value;
            if (_massRandom <= 0.5f)
            {
                searchClass.str_path[0] = "10";
            }
            else
            {
                searchClass.str_path[0] = "11";
            }
        }
    }

    /// <summary>
    /// 判断当前位置判断下一步
    /// </summary>
    private void NextFloor()
    {
        // Steers the ball by the cube name in str_colliderName. Each turn replaces the whole
        // velocity with a horizontal push of 0.8, dropping any vertical speed, and gravity then
        // pulls it down again.
        print("colliderName:" + GlobalClass.SearchClass.str_colliderName);
        float _speed = 0.8f;
        // Within a row, a lower second digit lies to the left: negative x moves toward lower
        // columns. For example, at Cube00 the path "10" goes left and "11" goes right.
        switch (GlobalClass.SearchClass.str_colliderName)
        {
            case "Cube00":
                if(searchClass.str_path[0] == "10")
                {
                    //在Cube00瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if(searchClass.str_path[0] == "11")
                {
                    //在Cube00瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            // At Cube10 and Cube11 the ball turns only when the next step is the middle cube "21";
            // otherwise it keeps its current motion.
            case "Cube10":
                if (searchClass.str_path[1] == "21")
                {
                    //在Cube10瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube11":
                if (searchClass.str_path[1] == "21")
                {
                    //在Cube11瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                break;
            case "Cube20":
                if (searchClass.str_path[2] == "31")
                {
                    //在Cube20瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube21":
                if (searchClass.str_path[2] == "31")
                {
                    //在Cube21瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if (searchClass.str_path[2] == "32")
                {
                    //在Cube21瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube22":
                if (searchClass.str_path[2] == "32")
                {
                    //在Cube22瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if (searchClass.str_path[2] == "33")
                {
                    //在Cube22瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            // The row-3 cubes steer by target slot and not by path. Slot i lies between Cube3(i-1)
            // and Cube3i, so at Cube31 target 1 pushes left and target 2 pushes right.
            case "Cube30":
                if (searchClass.int_targetPos == 1)
                {
                    //在Cube30瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube31":
                if (searchClass.int_targetPos == 1)
                {
                    //在Cube31瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if (searchClass.int_targetPos == 2)
                {
                    //在Cube31瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube32":
                if (searchClass.int_targetPos == 2)
                {
                    //在Cube32瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if (searchClass.int_targetPos == 3)
                {
                    //在Cube32瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            case "Cube33":
                if (searchClass.int_targetPos == 3)
                {
                    //在Cube33瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(-_speed, 0f, 0f);

                }
                else if (searchClass.int_targetPos == 4)
                {
                    //在Cube33瞬间改变速度
                    searchClass.Go_fireBall.GetComponent<Rigidbody>().velocity = new Vector3(_speed, 0f, 0f);

                }
                break;
            // Any other name is treated as the ball reaching a slot. The result is shown, and the
            // current scores are copied to the "last" fields that Start reads on the next round.
            default:
                 SearchUI.Hold.SetActive(true);
                //生成龙珠特效
                searchClass.Go_longzhu.SetActive(true);
                //播放龙珠音效
                NGUITools.PlaySound(GlobalClass.MusicInfo.Go_Radio_DragonBallTo);
                //更新分数
                SearchUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Search_currentTodayScore;
                SearchUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Search_currentTotalScore;
                GlobalClass.UserInfo.str_Search_lastTodayScore = GlobalClass.UserInfo.str_Search_currentTodayScore;
                GlobalClass.UserInfo.str_Search_lastTotalScore = GlobalClass.UserInfo.str_Search_currentTotalScore;
                //更新搜宝界面文本
                if (GlobalClass.SearchClass.str_colliderName == "Cube0")
                {
                    // Hold moves to a fixed x for each final cube: -106, -4, 105, 213 and 318 for
                    // Cube0 to Cube4, always at y -358. The fireball is destroyed only in these
                    // five branches.
                    SearchUI.Hold.transform.localPosition = new Vector3(-106, -358, 0);
                    searchClass.Go_longzhu.GetComponent<Animation>().Play();
                    Destroy(searchClass.Go_fireBall);
                }
                else if (GlobalClass.SearchClass.str_colliderName == "Cube1")
                {
                    SearchUI.Hold.transform.localPosition = new Vector3(-4, -358, 0);
                    searchClass.Go_longzhu.GetComponent<Animation>().Play();
                    Destroy(searchClass.Go_fireBall);
                }
                else if (GlobalClass.SearchClass.str_colliderName == "Cube2")
                {
                    SearchUI.Hold.transform.localPosition = new Vector3(105, -358, 0);
                    searchClass.Go_longzhu.GetComponent<Animation>().Play();
                    Destroy(searchClass.Go_fireBall);
                }
                else if (GlobalClass.SearchClass.str_colliderName == "Cube3")
                {
                    SearchUI.Hold.transform.localPosition = new Vector3(213, -358, 0);
                    searchClass.Go_longzhu.GetComponent<Animation>().Play();
                    Destroy(searchClass.Go_fireBall);
                }
                else if (GlobalClass.SearchClass.str_colliderName == "Cube4")
                {
                    SearchUI.Hold.transform.localPosition = new Vector3(318, -358, 0);
                    searchClass.Go_longzhu.GetComponent<Animation>().Play();
                    Destroy(searchClass.Go_fireBall);
                }
                // Settlement runs two seconds later, which leaves time for the dragon-ball
                // animation and sound.
                Invoke("Clearing",2f);
                break;
        }
    }

    /// <summary>
    /// 搜宝结算
    /// </summary>
    private void Clearing() {
        // Sends result request 108, then shows the clearing panel with the current today and total
        // scores from the 103 reply.
        JsonEvent.SendJsonMsg(108);//搜宝上传过关情况
        ClearingUI.Go_ClearingPanel.SetActive(true);
        ClearingUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Search_currentTotalScore;
        ClearingUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Search_currentTodayScore;
    }

    #endregion  ------------- States of Search  ------------  

    #region  ------------- OnClick of Buttons  ------------

    /// <summary>
    /// 点击开始搜宝按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_BeginSearchClick(GameObject go)
    {
        // A click and the Enter key share the same start routine.
        OnBeginPress();
    }

    /// <summary>
    /// 点击断线按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_TipsSureClick(GameObject go)
    {
        // Flags the login scene through isclearEdit, reports a failed level and returns to
        // 1_Login.
        GlobalClass.LoginClass.isclearEdit = true;
        PluginsSDK.FailLevel("Search_Phone");
        Application.LoadLevel("1_Login");
    }

    /// <summary>
    /// 点击回大厅按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_BackHallClick(GameObject go)
    {
        // Reports a finished level to the SDK under the name in this call, then loads the hall
        // scene.
        PluginsSDK.FinishLevel("Stone_Phone");
        Application.LoadLevel("2_Hall");
    }

    /// <summary>
    /// 点击再来一局按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtn_RestartClick(GameObject go) {
        //在游戏的状态下点击再来一局，只判断体验次数，游戏请求不做判断，在服务器判断即可。最后暗号验证

        //判断体验场次数是否达到限制
        debug.Log("重新开始新游戏");
        // Remaining experience runs are the mode's maximum minus runs used. VIP status "1" uses
        // the VIP maximum; for example, a maximum of 3 with 3 used leaves 0.
        int m_ExpireTime = 0;
        if (GlobalClass.TaskClass.str_VIPStatus == "1")
        {
            m_ExpireTime = GlobalClass.GameClass.ExperienceTimeVipMax - GlobalClass.GameClass.ExperienceTimeCur;
        }
        else
        {
            m_ExpireTime = GlobalClass.GameClass.ExperienceTimeMax - GlobalClass.GameClass.ExperienceTimeCur;
        }

        // The limit applies only in experience mode. Formal play always sends 109 straight away,
        // and the server decides whether it may start.
        if (GlobalClass.GameClass.isexperience && m_ExpireTime <= 0)
        {
            // If no window is open, a common window is started so that the dialog panel has a
            // host. The panel is then fetched from whichever window is current.
            UIBaseWindow window = UIMgr.GetInstance().GetCurrentWindow();
            if (window == null)
            {
                window = UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
            }
            DiceGame.Panel_DialogBox pdb = UIMgr.GetInstance().GetCurrentWindow().GetUIPanel<DiceGame.Panel_DialogBox>(SkinConfig.getInstance().GetDiceGameSkinPath() + "Common/");
            // Shows a dialog saying today's experience runs are used up and offering to go to the
            // formal room. Two of its callbacks send the same 109 request, and one loads 2_Hall.
            pdb.SetTipsPanel(null, "今日体验次数已经用完，请前往正式场进行游戏。", 0, 2, (arg) => { JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt("SEARCH_SECRET_PLACEHOLDER"), 109); }, null, "返回大厅", "前往正式场", "前往正式场", () =>
                {
                    Application.LoadLevel("2_Hall");
                    return;
                }, () => { JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt("SEARCH_SECRET_PLACEHOLDER"), 109); });
        }
        else
        {
            JsonEvent.getInstance().SendJsonMsg("userid", "param", GlobalClass.UserInfo.str_UserID, ToMD5.Encrypt("SEARCH_SECRET_PLACEHOLDER"), 109);
        }
    }

    /// <summary>
    /// Waits one second, then sends request 100.
    /// </summary>
    IEnumerator beginNewGame() {
        yield return new WaitForSeconds(1f);
        JsonEvent.SendJsonMsg(100);
    }

    #endregion  ------------- OnClick of Buttons  ------------

    #region  ------------- OnResponse of Server  ------------
    /// <summary>
    /// 显示断线UI
    /// </summary>
    public void TestConnection()
    {
        // Shows the tips panel in state "3" with the timer at zero, then starts the ShowTip loop
        // that fills in and later clears the message.
        TipsUI.TipsPanel.SetActive(true);
        searchClass.isshowTip = true;
        searchClass.str_errorCause = "3";//未进入房间
        searchClass.f_publicTime = 0;
        StartCoroutine("ShowTip");
    }

    /// <summary>
    /// 显示断线提示面板
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowTip()
    {
        // Each pass waits one frame. While isshowTip is set, it writes the text for the current
        // cause in the configured language; causes "2" and "3" both show the disconnected text.
        yield return null;
        if (searchClass.isshowTip)
        {
            if (searchClass.str_errorCause == "2")//你已断线，请重新登录
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "您已断线，请重新登录";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "您已斷線，請重新登錄";
                }
            }
            else if (searchClass.str_errorCause == "3")//您已被清出房间
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    TipsUI.Label_Tips.text = "您已断线，请重新登录";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    TipsUI.Label_Tips.text = "您已斷線，請重新登錄";
                }
            }

            // Time accumulates one frame at a time. Once it passes 3 seconds, isshowTip and the
            // timer are cleared, and later passes change nothing.
            searchClass.f_publicTime += UnityEngine.Time.deltaTime;
            if (searchClass.str_errorCause == "2" || searchClass.str_errorCause == "3")
            {
                if (searchClass.f_publicTime > 3)
                {
                    searchClass.isshowTip = false;
                    searchClass.f_publicTime = 0;
                    StopCoroutine("ShowTip");
                }
            }
        }
        // The coroutine relaunches itself at the end of every pass, which gives the frame-by-frame
        // polling.
        StartCoroutine("ShowTip");
    }

    /// <summary>
    /// 接收服务器消息，跳转到搜宝场景，并初始化搜宝参数
    /// </summary>
    /// <param name="dataObj"></param>
    public void OnExtensionResponse(SocketClass.MessageStruct dataObj)
    {
        // Dispatches each server message by MainID after turning its bytes into a string. Messages
        // 100, 104 and 1020 return early; the rest fall through to the '%' check below.
        string _str_Data = ComClass.ByteToString(dataObj.Data);
        if (dataObj.MainID == 109)
        {
            JsonData _info = JsonMapper.ToObject(_str_Data);
            string _str_ret = _info["ret"].ToString();
            if (_str_ret == "1")
            {
                string _str_key = _info["info"].ToString();
                // The key is the user ID times 178, then the server's info string, then "9700",
                // joined as text. For example, user ID 5 with info "ab" gives "890ab9700", which
                // is then hashed for request 100.
                int _code = int.Parse(GlobalClass.UserInfo.str_UserID) * 89 * 2;
                int _code2 = 9700;
                string _key = _code + _str_key + _code2;
                // In experience mode, a run is requested with "1" only if runs remain. Otherwise
                // isexperience is cleared and the request uses "0", which is also sent in formal
                // mode.
                if (GlobalClass.GameClass.isexperience)
                {
                    int m_ExpireTime = 0;
                    if (GlobalClass.TaskClass.str_VIPStatus == "1")
                    {
                        m_ExpireTime = GlobalClass.GameClass.ExperienceTimeVipMax - GlobalClass.GameClass.ExperienceTimeCur;
                    }
                    else
                    {
                        m_ExpireTime = GlobalClass.GameClass.ExperienceTimeMax - GlobalClass.GameClass.ExperienceTimeCur;
                    }
                    if (m_ExpireTime > 0)
                    {
                        JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(_key), "1", 100);
                    }
                    else
                    {
                        GlobalClass.GameClass.isexperience = false;
                        JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(_key), "0", 100);
                    }
                }
                else
                {
                    JsonEvent.getInstance().SendJsonMsg("param", "enter_free", ToMD5.Encrypt(_key), "0", 100);
                }
            }
        }
        // Fields are split on '%' with empty entries dropped, so an empty field shifts every later
        // index. Indexes 2 to 6 are total score, today score, level, three comma-separated floats
        // and slot score.
        if (dataObj.MainID == 100)
        {
            string[] _playerInfo = _str_Data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            GlobalClass.UserInfo.str_Game_lastTotalScore = _playerInfo[2];
            GlobalClass.UserInfo.str_Game_lastTodayScore = _playerInfo[3];
            GlobalClass.GameClass.int_level = int.Parse(_playerInfo[4]);
            string[] _str_sackScoreArray = _playerInfo[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            GlobalClass.GameClass.f_brickArray = new float[3];
            GlobalClass.GameClass.f_brickArray[0] = float.Parse(_str_sackScoreArray[0]);
            GlobalClass.GameClass.f_brickArray[1] = float.Parse(_str_sackScoreArray[1]);
            GlobalClass.GameClass.f_brickArray[2] = float.Parse(_str_sackScoreArray[2]);
            GlobalClass.UserInfo.str_Game_lastSlotScore = _playerInfo[6];

            Application.LoadLevel("3_BSFB");
            return;
        }



        // The raw 101 text is passed to the Lua hall controller's Msg_101_Handler.
        if (dataObj.MainID == 101)
        {
            LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "Msg_101_Handler", _str_Data);
        }

		// Message 104 reports a failure under "Game_Phone" and returns to the hall.
		if(dataObj.MainID == 104)
		{
			PluginsSDK.FailLevel("Game_Phone");
			
			Application.LoadLevel("2_Hall");
			return;
		}
        // Parses JSON. When ret is "1", it closes all windows and passes title, content and the
        // integer action to the Lua hall panel. It returns either way.
        if (dataObj.MainID == 1020)
        {
            JsonData _info = JsonMapper.ToObject(_str_Data);
            string _ret = _info["ret"].ToString();
            debug.Log("1020: " + _str_Data);
            if (_ret == "1")
            {
                UIMgr.GetInstance().DestroyAllWindow();
                string _action = _info["action"].ToString();
                string _title = _info["info"]["title"].ToString();
                string _content = _info["info"]["content"].ToString();
                LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ShowFangChenMiPanel", _title, _content, int.Parse(_action));
            }
            return;
        }
        // Only messages containing '%' reach the field-based cases. Other text goes to the plain
        // switch below.
        if (_str_Data.Contains("%"))
        {
            string[] _playerInfo = _str_Data.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            switch (dataObj.MainID.ToString())
            {
                // Field 3 becomes the current today score and also selects the slot whose shuffled
                // prize text equals it.
                case "103": //搜宝
                    GlobalClass.UserInfo.str_Search_currentTodayScore = _playerInfo[3];
                    GlobalClass.UserInfo.str_Search_currentTotalScore = _playerInfo[4];
                    // The search stops at the first match. With no match, int_targetPos keeps its
                    // previous value.
                    for (int i = 0; i < 5; i++)
                    {
                        if (GlobalClass.SearchClass.str_dragonOption[i] == _playerInfo[3])
                        {
                            searchClass.int_targetPos = i;
                            break;
                        }
                    }
                    // Raising the flag hands control to Update on the next frame.
                    searchClass.issearchBegin = true;
                    break;
                case "100":
                    print("game start!!!");
                    //明确游戏现在是在正式场还是在体验场
                    GlobalClass.UserInfo.str_Game_lastTotalScore = _playerInfo[2];
                    GlobalClass.UserInfo.str_Game_lastTodayScore = _playerInfo[3];
                    GlobalClass.GameClass.int_level = int.Parse(_playerInfo[4]);
                    string[] _str_sackScoreArray = _playerInfo[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    GlobalClass.GameClass.f_brickArray = new float[3];
                    GlobalClass.GameClass.f_brickArray[0] = float.Parse(_str_sackScoreArray[0]);
                    GlobalClass.GameClass.f_brickArray[1] = float.Parse(_str_sackScoreArray[1]);
                    GlobalClass.GameClass.f_brickArray[2] = float.Parse(_str_sackScoreArray[2]);
                    GlobalClass.UserInfo.str_Game_lastSlotScore = _playerInfo[6];

                    Application.LoadLevel("3_BSFB");
                    break;
            }
        }
        else 
        {
            switch (dataObj.MainID.ToString())
            {
                // Shows the message text with a confirm button. It also deletes the stored login
                // keys, so the next login does not reuse them.
                case "10002": //被T下线
                    TipsUI.TipsPanel.SetActive(true);
                    TipsUI.Label_Tips.text = _str_Data;
                    TipsUI.Btn_TipsSure.SetActive(true);
                        PlayerPrefs.DeleteKey("lastLoginPhone");
						PlayerPrefs.DeleteKey("codeToken");
						PlayerPrefs.DeleteKey("account");
						PlayerPrefs.DeleteKey("password");
						PlayerPrefs.Save();
                    break;
            }
        }
    }

    #endregion  ------------- OnResponse of Server  ------------
}
