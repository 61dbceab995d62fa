/*
 * Runs a 3x3 tile-swap puzzle that must be solved before a server check. A 6502 reply with ret 1
 * and a type ending in 2 stores nextKey and calls Enter and EnterShow. ChangePics then starts
 * InitImg, which downloads JSON images and hands them to InitForBack. The player picks two tiles
 * by click (selectGrid) or by drag (DrawWork), moveGrid animates the swap, and serverCheckNew
 * sends the swapped positions under nextKey. The reply comes back through OnExtensionResponse to
 * anser, which shows the win animation or calls failAnimation to tint, wait and reload. currState
 * gates every step.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

/// <summary>
/// 验证码小游戏
/// </summary>
public class sGame : MonoBehaviour {

    public GameObject AllObj;//所有对象
    public UITexture[] grids;//图片
    public Material oriM;//原始材质
    public UILabel Tips;//提示
    private Vector3[] originalPos;//初始坐标位置
    private int cuTex;
    /// <summary>
    /// Set by selectGrid or by a long press in DrawWork, and cleared by GoNone.
    /// </summary>
    private UITexture currGrid1;//c一次被选中物体
    private UITexture currGrid2;//二次被选中物体
    /// <summary>
    /// Decides which input is accepted: selectGrid acts only in none or click, ChangePics only in
    /// none, click or draw, and moveGrid switches to check just before the server call.
    /// </summary>
    private workState currState;//状态

    [NonSerialized]
    public sGameAnim animWin;//胜利触发动画对象
    [NonSerialized]
    public sGameAnim animFail;//失败触发动画对象
    /// <summary>
    /// Reset to 0 by Enter and set to -1 only by an HTTP -2 reply; at -1, failBack ends the game
    /// instead of reloading.
    /// </summary>
    private int FailTime;//失败次数
    [NonSerialized]
    public string SERVERHTTP;//服务器IP
    public string Testurl;//测试服务器
    /// <summary>
    /// Both tiles of a swap take this long whatever the distance, because moveGrid derives each
    /// speed as distance / moveTime.
    /// </summary>
    public float moveTime = 0.5f;//移动图片时间
    public float selectScal = 1.6f;//选中图片放大比例
    /// <summary>
    /// Indexed like the twelve edge scores in compPic, so all twelve edge markers need twelve
    /// entries.
    /// </summary>
    public UISprite[] picComps;//图片的碎块对象

    /// <summary>
    /// Records each grid's local position before anything moves it; GoNone, ChangePics and moveGrid
    /// all treat these, indexed like grids, as the slot positions.
    /// </summary>
    void Awake()
    {
        Instance = this;
        originalPos = new Vector3[grids.Length];
        for (int i = 0; i < grids.Length; i++)
        {
            originalPos[i] = grids[i].transform.localPosition;
        }
        // Invoke with delay 0 runs Awake2 on a later tick rather than inside Awake.
        Invoke("Awake2", 0);
    }

    void Awake2()
    {
        // Enter refuses while AllObj is active, so hiding the board here lets the first Enter
        // through.
        AllObj.SetActive(false);
        foreach (UISprite item in picComps)
        {
            item.gameObject.SetActive(false);
        }

        // Test mode: a Testurl that starts with http, together with an active parent of the edge
        // markers, opens the game at once against that address without waiting for a 6502 reply.
        if (Testurl.Trim().Length > 0 && 
            Testurl.Trim().Substring(0,4)== "http"
            && picComps.Length > 0 && picComps[0].transform.parent.gameObject.activeSelf)
        {
            Instance.Enter(Testurl.Trim());
            Instance.EnterShow();
        }
    }
    /// <summary>
    /// Assigned in Awake; the static reply handler reaches the game only through this field, so
    /// replies go to whichever sGame ran Awake last.
    /// </summary>
    public static sGame Instance;

    /// <summary>
    /// Parses the payload bytes as JSON and dispatches on MainID. 6502 opens the game; 6002 and
    /// 2305 are check replies, handled only while swi is true.
    /// </summary>
    public static void OnExtensionResponse(SocketClass.MessageStruct dataObj)
    {
        if (Instance == null)
        {
            debug.Log("验证小游戏找不到");
            return;
        }
        string szData = ComClass.ByteToString(dataObj.Data);
        JsonData _data = JsonMapper.ToObject(szData);
        if (dataObj.MainID == 6502)
        {
            string back = _data["ret"].ToString();
            if (back == "1")
            {
                string url = _data["info"]["url"].ToString();
                Instance.code_type = int.Parse(_data["info"]["type"].ToString());
                // Only a type whose last digit is 2 opens the puzzle: 12 % 10 is 2, so it
                // proceeds, while 11 % 10 is 1, so swi becomes false and later check replies are
                // ignored.
                if (Instance.code_type % 10 != 2)
                {
                    //有限制
                    Instance.swi = false;
                    return;
                }
                //无限制
                Instance.swi = true;
                // nextKey is both the main ID that serverCheckNew sends under and the switch for
                // which fields it includes.
                Instance.nextKey = int.Parse(_data["info"]["nextKey"].ToString());
                Instance.Enter(url);
                Instance.EnterShow();
            }
            else
            {
                debug.Log("验证小游戏协议返回0");
            }
        }
        else if (Instance.swi)
        {
            if ((dataObj.MainID == 6002 || dataObj.MainID == 2305))
            {
                //正常返回
                Instance.anser(_data);
            }
        }
    }

    /// <summary>
    /// Gate for check replies; it becomes true only after a 6502 reply whose type ends in 2.
    /// </summary>
    private bool swi = false;

    private int code_type = -1;
    private int nextKey = -1;

    /// <summary>
    /// Puzzle key read from the image JSON in getPic and sent back with every check.
    /// </summary>
    private string key;

    /// <summary>
    /// 请求数据，传入ip
    /// </summary>
    public void Enter(string IpPort)
    {
        // Re-entry is refused while AllObj is active, so a second game needs ExitVGame first. The
        // scale is set to 0 after ChangePics starts the download, which keeps the board invisible
        // until EnterShow sets it back to 1.
        if (string.IsNullOrEmpty(IpPort))
        {
            Debug.LogError("IP地址不对");
            return;
        }
        if (AllObj.activeSelf)
        {
            Debug.LogError("不可重复进入小游戏");
            return;
        }
        SERVERHTTP = IpPort;
        FailTime = 0;
        AllObj.SetActive(true);
        currState = workState.none;
        ChangePics();
        AllObj.transform.localScale = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// 动画显示
    /// </summary>
    public void EnterShow()
    {
        Tips.text = "完成拼图获取验证码";
        AllObj.transform.localScale = new Vector3(1, 1, 1);
    }



    /// <summary>
    /// 初始化图片
    /// </summary>
    public IEnumerator InitImg()
    {
        // Always ends in InitForBack, passing null on a network error or an empty body so that the
        // board is still reset.
        WWW ret = new WWW(SERVERHTTP);
        yield return ret;
        if (ret.error != null)
        {
            Debug.LogError("获取数据出错:" + ret.error);
            InitForBack(null);
            yield break;
        }
        if (string.IsNullOrEmpty(ret.text))
        {
            Debug.LogError("获取数据失败");
            InitForBack(null);
            yield break;
        }
        InitForBack(ret.text);
    }

    /// <summary>
    /// Clears the fail tint, hides every selection marker and assigns the downloaded textures. A
    /// grid keeps its previous texture when models is null, too short, or null at its index.
    /// </summary>
    void InitForBack(string jsData)
    {
        currState = workState.none;
        oriM.SetFloat("_ChangeColor", 0);
        Texture2D[] models = null;
        try
        {
            if (jsData != null)
            {
                models = getPic(jsData);
            }
        }
        catch (Exception err)
        {
            Debug.LogError("获取图片失败");
            Debug.Log(err.Message);
        }
        // Texture i goes to a grid with the first and third rows exchanged: i = 1 lands on
        // grids[7], i = 7 on grids[1], and i = 4 stays on grids[4]. serverCheckNew applies the
        // same exchange to turn slots back into image order.
        for (int i = 0; i < grids.Length; i++)
        {
            int index = i;
            if (i < 3)
            {
                index = i + 6;
            }
            else if (i >= 6)
            {
                index = i - 6;
            }
            grids[index].material = oriM;
            grids[index].transform.FindChild("laze").gameObject.SetActive(false);
            if (models != null && models.Length > i && models[i] != null)
            {
                grids[index].mainTexture = models[i];
            }
        }

        foreach (UISprite item in picComps)
        {
            item.gameObject.SetActive(false);
        }
        // compPic receives the textures in download order, not in grid order.
        compPic(models);
    }
    /// <summary>
    /// 计算拼块
    /// </summary>
    /// <param name="pic"></param>
    void compPic(Texture2D[] pic)
    {
        // Only in test mode, scores each of the twelve shared edges of the 3x3 image set by colour
        // mismatch and shows a marker sized by how that edge compares with the mean.
        if (Testurl.Trim().Length > 0 && picComps.Length > 0 && picComps[0].transform.parent.gameObject.activeSelf)
        {
            //有测试图片
            try
            {
                // Entries 0 to 5 are horizontal neighbours row by row, and 6 to 11 are vertical
                // neighbours column by column, with images numbered 0 to 8 left to right and top
                // to bottom.
                double[] dts = new double[12] //横3*2      竖1*6
                {
                    compEdge(pic[0],pic[1],direct.toR),
                    compEdge(pic[1],pic[2],direct.toR),
                    compEdge(pic[3],pic[4],direct.toR),
                    compEdge(pic[4],pic[5],direct.toR),
                    compEdge(pic[6],pic[7],direct.toR),
                    compEdge(pic[7],pic[8],direct.toR),

                    compEdge(pic[0],pic[3],direct.toD),
                    compEdge(pic[3],pic[6],direct.toD),
                    compEdge(pic[1],pic[4],direct.toD),
                    compEdge(pic[4],pic[7],direct.toD),
                    compEdge(pic[2],pic[5],direct.toD),
                    compEdge(pic[5],pic[8],direct.toD)
                };
                double aver = (dts[0] + dts[1] + dts[2] + dts[3] + dts[4] + dts[5] + dts[6] + dts[7] + dts[8] + dts[9] + dts[10]
                    + dts[11]) / 12;
                for (int i = 0; i < dts.Length; i++)
                {
                    debug.Log((i < 6 ? ("横" + i) : "竖" + (i - 6)) + "=" + dts[i]);
                }
                debug.Log("平均=" + aver);

                // An edge is marked only when its score exceeds half the mean, and the marker
                // scale grows linearly with the ratio: fs = 1 gives 0.0714 × 4 ≈ 0.286, and fs =
                // 0.6 gives about 0.143.
                for (int i = 0; i < dts.Length; i++)
                {
                    double fs = dts[i] / aver;
                    if (fs > 0.5f)
                    {
                        picComps[i].gameObject.SetActive(true);
                        float v = 0.0714f * (5 * (float)fs - 1);
                        v = v < 0 ? 0 : v;
                        picComps[i].transform.localScale = new Vector3(v, v, 1);
                    }
                }
            }
            catch (Exception err)
            {
                // Missing images (models null or fewer than nine) and edges of different sizes
                // throw inside the block and are only logged.
                debug.Log(err.Message);
            }

        }

    }
    private enum direct
    {
        //方向
        toR,//右
        toL,//左
        toD,//下
        toT//上
    }
    /// <summary>
    /// 比较两条边，边和边
    /// </summary>
    /// <param name="t1">图1</param>
    /// <param name="t2">图2</param>
    /// <param name="to">方向</param>
    /// <returns></returns>
    double compEdge(Texture2D t1, Texture2D t2, direct to)
    {
        Color[] c1, c2;
        // Unity textures count rows from the bottom, so for toD row 0 of t1 (its bottom) is
        // compared with row height − 1 of t2 (its top).
        if (to == direct.toR)
        {
            c1 = t1.GetPixels(t1.width - 1, 0, 1, t1.height);
            c2 = t2.GetPixels(0, 0, 1, t2.height);
        }
        else if (to == direct.toL)
        {
            c1 = t1.GetPixels(0, 0, 1, t1.height);
            c2 = t2.GetPixels(t2.width - 1, 0, 1, t2.height);
        }
        else if (to == direct.toD)
        {
            c1 = t1.GetPixels(0, 0, t1.width, 1);
            c2 = t2.GetPixels(0, t2.height - 1, t2.width, 1);
        }
        else if (to == direct.toT)
        {
            c1 = t1.GetPixels(0, t1.height - 1, t1.width, 1);
            c2 = t2.GetPixels(0, 0, t2.width, 1);
        }
        else
        {
            throw new Exception("未知方向");
        }
        // Pixels are paired by index, so both edges must have the same length.
        if (c1.Length != c2.Length)
        {
            throw new Exception("两个图长度不一样");
        }
        double dif = 0;
        for (int i = 0; i < c1.Length; i++)
        {
            dif += Mathf.Abs(c1[i].r - c2[i].r);
            dif += Mathf.Abs(c1[i].g - c2[i].g);
            dif += Mathf.Abs(c1[i].b - c2[i].b);
        }
        // Mean absolute RGB difference per pixel along the shared edge: 0 is a perfect match and 3
        // is the largest possible gap.
        return dif / c1.Length;
    }


    /// <summary>
    /// 数据转换成图片
    /// </summary>
    Texture2D[] getPic(string str)
    {
        // Expects an object with key and an img array of width, height and base64 entries. The
        // string Null marks a missing image and leaves a null slot; an img that is not an array
        // makes the method return null.
        JsonData _data = JsonMapper.ToObject(str);

        key = _data["key"].ToString();
        JsonData picsData = _data["img"];

        if (picsData.IsArray)
        {
            //返回数组
            Texture2D[] texs = new Texture2D[picsData.Count];
            for (int i = 0; i < picsData.Count; i++)
            {
                JsonData picData = picsData[i];
                Vector2 ss = new Vector2((int)picData["width"], (int)picData["height"]);
                string pbase64 = picData["base64"].ToString();
                if (pbase64 != "Null")
                {
                    byte[] bt = Convert.FromBase64String(pbase64);
                    Texture2D texture = new Texture2D((int)ss.x, (int)ss.y);
                    // LoadImage replaces the size given to the constructor with the decoded
                    // image's own size.
                    texture.LoadImage(bt);
                    texs[i] = texture;
                }
                else
                {
                    texs[i] = null;
                }
            }
            return texs;
        }
        return null;
    }

    /// <summary>
    /// 恢复正常状态
    /// </summary>
    void GoNone()
    {
        // Cancels any selection and snaps every grid back to its recorded slot. Only currGrid1's
        // scale is reset, and the state returns to none so that selectGrid and ChangePics accept
        // input again.
        if (currGrid1 != null)
        {
            currGrid1.transform.FindChild("laze").gameObject.SetActive(false);
            currGrid1.transform.localScale = new Vector3(1, 1, 1);
            currGrid1 = null;
        }

        for (int i = 0; i < grids.Length; i++)
        {
            grids[i].transform.localPosition = originalPos[i];
        }
        oriM.SetFloat("_ChangeColor", 0);
        // Disabling and re-enabling grids[0] runs its OnDisable and OnEnable; the same pair
        // follows each change to the shared material oriM.
        grids[0].enabled = false;
        grids[0].enabled = true;
        currState = workState.none;

    }

    public void ChangePics()
    {
        // Refused during automove, check, fail, succeed and over, so a reload cannot cut into a
        // swap or a pending answer; failBack calls GoNone first to pass this guard.
        if (currState == workState.none || currState == workState.click || currState == workState.draw)
        {
            for (int i = 0; i < grids.Length; i++)
            {
                grids[i].transform.localPosition = originalPos[i];
                grids[i].transform.localScale = new Vector3(1, 1, 1);
            }
            // Positions and scales are reset now, but textures arrive only when InitImg finishes.
            StartCoroutine(InitImg());
            grids[0].enabled = false;
            grids[0].enabled = true;
        }
    }

    public void GiveUp()
    {
        Vector3[] poss;
        float dx, dy, balanceX, balanceY;
        ComputerDelta(out poss, out dx, out dy, out balanceX, out balanceY);
        Vector3 currpose = new Vector3();
        // With isBegin false a position is read only while mouse button 0 is up, so this acts on
        // release. A tile under the pointer goes to selectGrid; a miss cancels a pending first
        // pick.
        int g = checkInput(poss, dx, dy, ref currpose, false);
        if (g >= 0)
        {
            selectGrid(grids[g]);
        }
        else
        {
            if (currState == workState.click)
                GoNone();
        }
    }


    public void selectGrid(UITexture go)
    {
        //c一次选中
        if (currState == workState.none)
        {
            currGrid1 = go;
            currGrid1.transform.FindChild("laze").gameObject.SetActive(true);
            currState = workState.click;
        }
        else if (currState == workState.click)
        {
            if (go == currGrid1)
            {
                //取消
                GoNone();
            }
            else
            {
                GoMove(go);
            }
        }
    }
    private void GoMove(UITexture g2)
    {
        // Locks input in automove, gives the two tiles different z offsets (0.2 and 0.1) so they
        // sit at distinct depths while crossing, enlarges both and starts moveGrid.
        currState = workState.automove;
        currGrid1.transform.FindChild("laze").gameObject.SetActive(false);
        currGrid1.transform.localPosition = new Vector3(currGrid1.transform.localPosition.x, currGrid1.transform.localPosition.y, currGrid1.transform.localPosition.z - 0.2f);
        currGrid1.transform.localScale = new Vector3(selectScal, selectScal, 1);
        currGrid2 = g2;
        currGrid2.transform.localPosition = new Vector3(currGrid2.transform.localPosition.x, currGrid2.transform.localPosition.y, currGrid2.transform.localPosition.z - 0.1f);
        currGrid2.transform.localScale = new Vector3(selectScal, selectScal, 1);
        StartCoroutine(moveGrid());
    }

    IEnumerator moveGrid()
    {
        int autoMoveSta = 0;
        // Slot numbers come from the GameObject names, so each grid must be named with its index
        // into grids and originalPos; each tile heads for the other's slot.
        int num1 = int.Parse(currGrid1.name);
        int num2 = int.Parse(currGrid2.name);
        float disA1 = Vector3.Distance(currGrid1.transform.localPosition, originalPos[num2]);
        float disA2 = Vector3.Distance(currGrid2.transform.localPosition, originalPos[num1]);
        // Speeds are chosen so both tiles arrive together: a distance of 200 with moveTime 0.5
        // gives 400 units per second.
        float speed1 = disA1 / moveTime;
        float speed2 = disA2 / moveTime;
        while (true)
        {
            // Bit 0 marks currGrid1 as arrived and bit 1 currGrid2. At 3 both are in place and the
            // check is sent, one frame after the last arrival.
            if (autoMoveSta == (1 << 0 | 1 << 1))
            {
                currState = workState.check;
                serverCheckNew(num1, num2);
                yield break;
            }
            float dis = Vector3.Distance(currGrid1.transform.localPosition, originalPos[num2]);
            // When the remaining distance fits within this frame's step, the tile snaps into the
            // slot at normal scale and sets its bit.
            if (dis <= speed1 * Time.deltaTime)
            {
                autoMoveSta |= 1 << 0;
                currGrid1.transform.localPosition = originalPos[num2];
                currGrid1.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                currGrid1.transform.localPosition = Vector3.MoveTowards(currGrid1.transform.localPosition, originalPos[num2], speed1 * Time.deltaTime);
            }
            dis = Vector3.Distance(currGrid2.transform.localPosition, originalPos[num1]);
            if (dis <= speed2 * Time.deltaTime)
            {
                autoMoveSta |= 1 << 1;
                currGrid2.transform.localPosition = originalPos[num1];
                currGrid2.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                currGrid2.transform.localPosition = Vector3.MoveTowards(currGrid2.transform.localPosition, originalPos[num1], speed2 * Time.deltaTime);
            }
            // Yielding a plain value resumes the coroutine on the next frame.
            yield return 1;
        }
    }

    /// <summary>
    /// 比较服务器
    /// </summary>
    void serverCheckNew(int first, int second)
    {
        // Converts both slots back to image order with the same row exchange as InitForBack: slot
        // 2 becomes 8, 7 becomes 1 and 4 stays 4. They are then sent as the string [a,b].
        if (first < 3)
        {
            first += 6;
        }
        else if (first >= 6)
        {
            first -= 6;
        }
        if (second < 3)
        {
            second += 6;
        }
        else if (second >= 6)
        {
            second -= 6;
        }

        // For 6002 the phone number comes from the label under the sibling path
        // Panel_Register/Input_PhoneNum_Register. If that label is not found, only an error is
        // logged and nothing is sent, leaving the state in check.
        if (nextKey == 6002)
        {
            string number = string.Empty;
            Transform inputnumber = transform.parent.Find("Panel_Register/Input_PhoneNum_Register");
            if (inputnumber != null)
            {
                UILabel tempLabel = inputnumber.GetComponentInChildren<UILabel>();
                if (tempLabel != null)
                {
                    number = tempLabel.text;
                    JsonEvent.getInstance().SendJsonMsg(new string[] { "key", "pos", "phone", "token", "code_type" }, new string[] { key, "[" + first + "," + second + "]", number, GlobalClass.GameInfoForConfig.UniqueSerial, code_type.ToString() }, nextKey);
                    return;
                }
            }
            debug.LogError("没有手机号，小游戏失败");
        }
        else if (nextKey == 2305)
        {
            //pos 拼块位置  token 设备号   key 游戏唯一标识  2305
            JsonEvent.getInstance().SendJsonMsg(new string[] { "key", "pos" , "token", "code_type" }, new string[] { key, "[" + first + "," + second + "]", GlobalClass.GameInfoForConfig.UniqueSerial, code_type.ToString() }, nextKey);
        }
    }

    /// <summary>
    /// 回复返回
    /// </summary>
    public void anser(JsonData jsonData)
    {
        // ret 1 shows the win animation. ret 0 tints the tiles, schedules failBack and shows
        // info.desc. Any other value changes nothing, and the state stays check.
        string back = jsonData["ret"].ToString();
        if (back == "1")
        {
            //现金码校验正确
            currState = workState.succeed;
            succeedAnimation();
        }
        else if (back == "0")
        {
            //失败处理
            currState = workState.fail;
            failAnimation();
            TipsPanel.tipsPanel.SetTipsPanel(null, 1.0f, 0, jsonData["info"]["desc"].ToString(), null, null, null);
        }
    }

    /// <summary>
    /// HTTP variant of the check with its own reply codes, handled in checkHttpReply.
    /// </summary>
    public IEnumerator serverCheck(int first , int second)
    {
        // Requests SERVERHTTP with the positions in the query string, e.g.
        // /check/?params={"userid":…,"pos":[8,4]}. A network error, an empty body and an
        // unparseable reply all end in failAnimation.
        if (first < 3)
        {
            first += 6;
        }
        else if (first >= 6)
        {
            first -= 6;
        }
        if (second < 3)
        {
            second += 6;
        }
        else if (second >= 6)
        {
            second -= 6;
        }
        string param = "/check/?params={\"userid\":"+GlobalClass.UserInfo.str_UserID+",\"pos\":[" + first + "," + second + "]}";
        string http = "http://" + SERVERHTTP + param;
        WWW ret = new WWW(http);
        yield return ret;
        if (ret.error != null)
        {
            currState = workState.fail;
            failAnimation();
            Debug.LogError("error:" + ret.error);
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "返回错误", null, null, null);
            yield break;
        }
        if (string.IsNullOrEmpty(ret.text))
        {
            currState = workState.fail;
            failAnimation();
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "返回错误", null, null, null);
            yield break;
        }
        try
        {
            checkHttpReply(ret.text);
        }
        catch (Exception)
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "返回错误", null, null, null);
            currState = workState.fail;
            failAnimation();
        }
    }

    void checkHttpReply(string str)
    {
        JsonData _data = JsonMapper.ToObject(str);
        // code 0 wins. -2 sets FailTime to -1 so that failBack ends the game. -1 and unknown codes
        // fail with a tip, and -3 fails silently.
        string back = _data["code"].ToString();
        if (back == "0")
        {
            //现金码校验正确
            currState = workState.succeed;
            succeedAnimation();
        }
        else if (back == "-1")
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "无效请求", null, null, null);
            currState = workState.fail;
            failAnimation();
        }
        else if (back == "-2")
        {
            FailTime = -1;
            currState = workState.fail;
            failAnimation();
        }
        else if (back == "-3")
        {
            currState = workState.fail;
            failAnimation();
        }
        else
        {
            TipsPanel.tipsPanel.SetTipsPanel(TipsPanel.TipsEnum.ID2010, 1.0f, 0, "未知返回", null, null, null);
            currState = workState.fail;
            failAnimation();
        }
    }

    void succeedAnimation()
    {
        animWin.gameObject.SetActive(true);
    }
    void failAnimation()
    {
        // Turns on the shader tint; failBack runs one second later and decides whether to reload
        // or stop.
        oriM.SetFloat("_ChangeColor", 1);
        grids[0].enabled = false;
        grids[0].enabled = true;
        Invoke("failBack", 1f);

    }
    /// <summary>
    /// 失败动作完毕会执行此方法
    /// </summary>
    void failBack()
    {
        // At FailTime -1 the game stops in over. Otherwise GoNone must run before ChangePics,
        // whose guard rejects the fail state.
        if (FailTime == -1)
        {
            Tips.text = "由于失败次数太多，取消奖励！";
            currState = workState.over;
        }
        else
        {
            //继续
            GoNone();
            ChangePics();
        }
    }

    public void gameOver(bool isWin)
    {
        // sGameAnim.over calls this when its animation ends. A win stops input and closes the
        // board after 0.5 s; a loss goes straight to failBack.
        if (isWin)
        {
            Tips.text = "恭喜拼图成功！";
            currState = workState.over;
            Invoke("ExitVGame", 0.5f);
        }
        else
        {
            failBack();
        }
    }
    public void ExitVGame()
    {
        if (animWin != null)
        {
            animWin.gameObject.SetActive(false);
        }

        // Hiding AllObj also lets Enter run again, since it refuses while AllObj is active.
        AllObj.SetActive(false);
    }

    IEnumerator DrawWork()
    {
        // Drag loop; the screen geometry is measured once at the start. In none or click, a press
        // held on the same tile for beginDrawTime (0.5 s summed over frames) lifts that tile into
        // draw. Moving to another tile or releasing restarts the timer. The loop ends once AllObj
        // is no longer active in the hierarchy.
        float StationaryTime = -1;
        float beginDrawTime = 0.5f;
        int currG = -1;
        Vector3 StationaryPos = new Vector3();
        Vector3[] poss;
        float dx, dy, balanceX, balanceY;
        ComputerDelta(out poss, out dx, out dy, out balanceX, out balanceY);
        while (true)
        {
            if(!AllObj.activeInHierarchy)
            {
                yield break;
            }

            yield return 1;
            if (currState == workState.none || currState == workState.click)
            {
                if (StationaryTime == -1)
                {
                    //没有点击发生
                    currG = checkInput(poss, dx, dy, ref StationaryPos, true);
                    if (currG >= 0)
                    {
                        StationaryTime = 0;
                    }
                }
                else
                {
                    //stay
                    int cur = checkInput(poss, dx, dy, ref StationaryPos, true);
                    if (cur >= 0 && cur == currG)
                    {
                        //移动，与之前同一对象
                        StationaryTime += Time.deltaTime;
                        if (StationaryTime >= beginDrawTime)
                        {
                            if (currGrid1)
                            {
                                currGrid1.transform.FindChild("laze").gameObject.SetActive(false);
                            }
                            currGrid1 = grids[currG];
                                currGrid1.transform.position = new Vector3(currGrid1.transform.position.x, currGrid1.transform.position.y, currGrid1.transform.position.z - 0.1f);
                            currGrid1.transform.localScale = new Vector3(selectScal, selectScal, 1);
                            currState = workState.draw;
                        }
                    }
                    else
                    {
                        StationaryTime = -1;
                    }
                }
            }
            else if (currState == workState.draw)
            {
                if (currGrid1 == null)
                    GoNone();
                //处理拖动
                Vector3 pos1 = new Vector3();
                // While the button is held and the pointer stays inside the tile's current screen
                // box, the tile follows the pointer.
                bool inRect = checkInput(Camera.allCameras[0].WorldToScreenPoint(currGrid1.transform.position), dx, dy, ref pos1);
                if (inRect)
                {
                    //起点在方框内
                    Vector3 delataV = pos1 - StationaryPos;
                    // StationaryPos keeps the last sample, so each frame moves by the delta since
                    // the previous one: 10 px to the right with balanceX 0.5 moves 5 local units.
                    StationaryPos = pos1;
                    currGrid1.transform.localPosition = new Vector3(currGrid1.transform.localPosition.x + balanceX * delataV.x, currGrid1.transform.localPosition.y + balanceY * delataV.y,
                         currGrid1.transform.localPosition.z);
                }
                else
                {
                    //上次起点不在，寻找终点位置
                    int cur = checkInput(poss, dx, dy, ref StationaryPos, false);
                    // A hit here comes only from a release, because checkInput returns -1 while
                    // the button is still held. Leaving the box mid-drag, or releasing on the same
                    // tile, cancels through GoNone.
                    if (cur >= 0 && cur != currG)
                    {
                        //终点在框中
                        GoMove(grids[cur]);
                    }
                    else
                    {
                        GoNone();
                    }
                }
                StationaryTime = -1;

            }
            else
            {
                StationaryTime = -1;
            }

        }
    }
    /// <summary>
    /// 检查输入，是否点击到方块上了
    /// </summary>
    /// <param name="poss"></param>
    /// <param name="dx"></param>
    /// <param name="dy"></param>
    /// <param name="StationaryPos"></param>
    /// <param name="isBegin"></param>
    /// <returns></returns>
    int checkInput(Vector3[] poss, float dx, float dy, ref Vector3 StationaryPos, bool isBegin)
    {
        // Hit test in screen space: returns the first grid whose centre lies within dx
        // horizontally and dy vertically of the pointer, or -1. Without a sample, StationaryPos is
        // left unchanged. With poss[0].x at 100 and poss[1].x at 300, dx is 100, so tile 0 covers
        // x strictly between 0 and 200.
        int currG = -1;
        bool getp;
        if (isBegin)
            getp = GetStationaryPosition(ref StationaryPos);
        else
        {
            getp = GetEndPosition(ref StationaryPos);
        }
        if (getp)
        {
            Debug.Log("mouse:" + StationaryPos.ToString());
            for (int i = 0; i < grids.Length; i++)
            {
                if (Mathf.Abs(StationaryPos.x - poss[i].x) < dx && Mathf.Abs(StationaryPos.y - poss[i].y) < dy)
                {
                    currG = i;
                    break;
                }
            }
        }
        return currG;
    }
    bool checkInput(Vector3 possCur, float dx, float dy, ref Vector3 StationaryPos)
    {
        // Same box test against a single centre, sampling only while the button is held.
        bool ret = false;
        if (GetStationaryPosition(ref StationaryPos))
        {
            Debug.Log("mouse:" + StationaryPos.ToString());
            if (Mathf.Abs(StationaryPos.x - possCur.x) < dx && Mathf.Abs(StationaryPos.y - possCur.y) < dy)
            {
                ret = true;
            }
        }
        return ret;
    }
    static bool GetStationaryPosition(ref Vector3 StationaryPos)
    {
        bool hasValue = false;
        //开始拖动
        if (Input.GetMouseButton(0))
        {
            StationaryPos = Input.mousePosition;
            hasValue = true;
        }
        return hasValue;
    }
    static bool GetEndPosition(ref Vector3 EndPosition)
    {
        bool hasValue = false;
        //结束拖动
        if (!Input.GetMouseButton(0))
        {
            EndPosition = Input.mousePosition;
            hasValue = true;
        }
        return hasValue;
    }
    private void ComputerDelta(out Vector3[] poss, out float dx, out float dy, out float balanceX, out float balanceY)
    {
        // Projects each grid centre to screen pixels through the first camera in
        // Camera.allCameras. Half the spacing from grids[0] to grids[1], and from grids[0] to
        // grids[3], gives the hit-box half-sizes, so grids[1] must be the next tile across and
        // grids[3] the tile in the next row. balanceX converts pixels to local units: a local step
        // of 150 over 300 pixels gives 0.5.
        Debug.Log("grids[0]:" + Camera.allCameras[0].WorldToScreenPoint(grids[0].transform.position));
        Debug.Log("grids[1]:" + Camera.allCameras[0].WorldToScreenPoint(grids[1].transform.position));
        poss = new Vector3[grids.Length];
        for (int i = 0; i < grids.Length; i++)
        {
            poss[i] = Camera.allCameras[0].WorldToScreenPoint(grids[i].transform.position);
        }
        dx = 0.5f * (poss[1].x - poss[0].x);
        dy = 0.5f * (poss[3].y - poss[0].y);
        balanceX = (grids[1].transform.localPosition.x - grids[0].transform.localPosition.x) / (poss[1].x - poss[0].x);
        balanceY = (grids[3].transform.localPosition.y - grids[0].transform.localPosition.y) / (poss[3].y - poss[0].y);
    }

    /// <summary>
    /// none and click accept picks, draw is a drag, automove a running swap, check waits for the
    /// server, fail and succeed wait for their animations, and over ends input.
    /// </summary>
    private enum workState
    {
        //状态
        none, click, draw, automove, check, fail, succeed, over
    }
}
