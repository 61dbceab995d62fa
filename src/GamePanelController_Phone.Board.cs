/*
 * Builds and runs the phone game board: it parses the board, refill, removal and group-result
 * strings into PStruct values and turns them into jewel and digger objects kept in pieceList. It
 * then staggers their drops, removes exploded cells and shifts the pieces above them, and shows
 * each group's result, the level sprites, brick bars and animated score labels. ShowLevel has to
 * set GlobalClass.GameClass.int_grid before CreateAndShow, because the board size, the drop window
 * and the refill row all depend on it. Position lookups share gameClass.str_compareX/str_compareY
 * as predicate state, and ClearList and EnterSearch tear the board down before the scene changes.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GamePanelController_Phone : MonoBehaviour,IEventListener  {

    // 控制界面显示的变量

    //界面中被用到的物件列表

    // 新手引导结束
    private System.Collections.IEnumerator NewbieOver()
    {
        // Coroutine that finishes the newbie tutorial: one second after it starts, it shows the
        // closing message and arrow, and two seconds later it restores the real scores, opens the
        // prize panel through Lua and resets the tutorial widgets.
        yield return new WaitForSeconds(1);
        GameUI.Bg_NewBie.SetActive(true);
        GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12, 110, 0);
        // Language values other than the two checked here leave whatever text the label already
        // had.
        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
        {
            GameUI.Label_NewBie.text = "[00FF00]哇!居然连续中了三次！\n\r恭喜您完成新手引导！[-]";
        }
        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
        {
            GameUI.Label_NewBie.text = "[00FF00]哇!居然連續中了三次！\n\r恭喜您完成新手引導！[-]";
        }
     
        GameUI.Go_Drill_NewBie.SetActive(false);
        GameUI.Go_Bricks_NewBie.SetActive(false);
        GameUI.Go_Arrow_NewBie.SetActive(true);
        GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(-12, 45, 0);
        // Only the z angle is reset to 0; x and y are copied from this controller's own transform,
        // not the arrow's.
        GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
        yield return new WaitForSeconds(2);
        
        //更新界面分数
        GlobalClass.UserInfo.str_Game_lastTotalScore = GlobalClass.UserInfo.str_Game_lastTotalScoreReal;
        // The displayed last scores take their "Real" counterparts here, only after the two-second
        // pause that keeps the tutorial message on screen.
        GlobalClass.UserInfo.str_Game_lastTodayScore = GlobalClass.UserInfo.str_Game_lastTodayScoreReal;

        LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "openPrizeForLHDB", (0));

        ShowNewBie();
        // The skip button is enabled again before it is hidden, so it is clickable the next time
        // it is shown.
        GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
        GameUI.Btn_NewBieSkip.SetActive(false);
        GameUI.Go_Jewel_NewBie.SetActive(false);
        GameUI.Go_Arrow_NewBie.SetActive(false);
        // 把赠送的红利先存起来
        GlobalClass.UserInfo.str_Game_lastSlotScore = str_SlotScore;
        // In experience mode the slot label always reads "0", whatever score is stored.
        GameUI.Label_SlotScore.text = GlobalClass.GameClass.isexperience?"0":str_SlotScore;
        // Stops the repeating tutorial message sender that TimerMgr runs by that method name.
        Singleton<TimerMgr>.Instance.CancelInvoke("Send102Msg_NewBit");
        GameUI.Slider_Count.value = 0.01f;
    }

    #region ClearList
    /// <summary>
    /// Destroys every object tracked in the three lists and empties them; a null list is skipped,
    /// so this can run before CreateAndShow has ever built pieceList.
    /// </summary>
    private void ClearList()
    {
        if (pieceList != null)
        {
            foreach (GameObject item in pieceList)
            {
                // Unity's bool conversion is false for null and for already destroyed objects, so
                // entries removed elsewhere are not destroyed twice.
                if (item)
                {
                    Destroy(item);
                }
            }
            pieceList.Clear();
        }

        if (groupBallanceList != null)
        {
            foreach (GameObject item in groupBallanceList)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            groupBallanceList.Clear();
        }

        if (aniList != null)
        {
            foreach (GameObject item in aniList)
            {
                if (item)
                {
                    Destroy(item);
                }
            }
            aniList.Clear();
        }
    }
    #endregion

    #region 一系列回调
    // 手动停止转动
    public void StopSlotEnd()
    {
        // The automatic OnSlotEnd may still be scheduled by Invoke; cancelling it first keeps the
        // slot end from running twice.
        CancelInvoke("OnSlotEnd");
        OnSlotEnd();
    }

    /// <summary>
    /// Hides the slot machine, then either pays again at once when auto-pay is on or restores the
    /// game buttons; isSlot is cleared only after that branch has run.
    /// </summary>
    public void OnSlotEnd() // 老虎机转动结束
    {
        GameUI.Go_Slot.SetActive(false);
        
        if (gameClass.isAutoPay)
        {
            OnPayPress();
        }
        else
        {
            GameBtnDisPlay();
        }
        gameClass.isSlot = false;
    }

    //声音停止
    void FallSoundStop()
    {
        // Scheduled by CreateAndShow to stop the drop sound it started, once the last queued fall
        // has begun.
        MusicSwitch.stopAudio(GlobalClass.MusicInfo.Go_Radio_Down);
    }

    #endregion

    #region 棋盘显示
    // 构造棋盘
    private void CreateAndShow(string initStr, string supplimentStr)
    {
        // Starts the drop sound; the Invoke of FallSoundStop at the end of this method stops it.
        MusicSwitch.playAudio(GlobalClass.MusicInfo.Go_Radio_Down);
        // A new list replaces the old one without destroying its objects, so ClearList has to run
        // first if a board already exists.
        pieceList = new List<GameObject>();
        // 初始化并显示所有物件
        List<PStruct> initPieceList = GetInitPieces(initStr);
        string initStrForSet = "init:";
        
        foreach (PStruct item in initPieceList)
        {
            // The column index becomes the drop's world x: for column 2 on level 0 or 1 it is -0.3
            // + 2 * 0.7 = 1.1, and on any other level -1 + 1.4 = 0.4; every piece spawns at height
            // 5.
            int randomDropNo = int.Parse(item.x) ;
            Vector3 initV3;

           
            if (GlobalClass.GameClass.int_level == 0){initV3 = new Vector3(-0.3f+randomDropNo * 0.7f, 5, -0.2f);}
            else if (GlobalClass.GameClass.int_level == 1){initV3 = new Vector3(-0.3f + randomDropNo * 0.7f, 5, -0.2f);}
            else {initV3 = new Vector3(-1 + randomDropNo * 0.7f, 5, -0.2f);}
            // Type codes follow a tier*10 + index scheme, 1-5, 11-15 and 21-25, each mapped to its
            // own prefab; 30 is the digger, and any other code creates nothing.
            switch (item.type)
            {
                case 1: Instantiate(gameClass.Go_jewel1_White, initV3,gameObject.transform.rotation).name = item.name; break;
                case 2: Instantiate(gameClass.Go_jewel1_Green, initV3,gameObject.transform.rotation).name = item.name; break;
                case 3: Instantiate(gameClass.Go_jewel1_Black, initV3,gameObject.transform.rotation).name = item.name; break;
                case 4: Instantiate(gameClass.Go_jewel1_Agate, initV3,gameObject.transform.rotation).name = item.name; break;
                case 5: Instantiate(gameClass.Go_jewel1_Amber, initV3,gameObject.transform.rotation).name = item.name; break;
                case 11: Instantiate(gameClass.Go_jewel2_emerald, initV3, gameObject.transform.rotation).name = item.name; break;
                case 12: Instantiate(gameClass.Go_jewel2_CatEye, initV3, gameObject.transform.rotation).name = item.name; break;
                case 13: Instantiate(gameClass.Go_jewel2_Amethyst, initV3, gameObject.transform.rotation).name = item.name; break;
                case 14: Instantiate(gameClass.Go_jewel2_Jade, initV3, gameObject.transform.rotation).name = item.name; break;
                case 15: Instantiate(gameClass.Go_jewel2_Pearl, initV3, gameObject.transform.rotation).name = item.name; break;
                case 21: Instantiate(gameClass.Go_jewel3_Ruby, initV3, gameObject.transform.rotation).name = item.name; break;
                case 22: Instantiate(gameClass.Go_jewel3_Green, initV3, gameObject.transform.rotation).name = item.name; break;
                case 23: Instantiate(gameClass.Go_jewel3_Topaz, initV3, gameObject.transform.rotation).name = item.name; break;
                case 24: Instantiate(gameClass.Go_jewel3_Sapphire, initV3, gameObject.transform.rotation).name = item.name; break;
                case 25: Instantiate(gameClass.Go_jewel3_Diamond, initV3, gameObject.transform.rotation).name = item.name; break;

                case 30:
                    // The digger uses its prefab's own rotation instead of this controller's, and
                    // is kept in gameClass.Go_digger_obj for ShowDiggerExplosion.
                    gameClass.Go_digger_obj = (GameObject)Instantiate(gameClass.Go_digger, initV3, gameClass.Go_digger.transform.rotation);
                    gameClass.Go_digger_obj.name = "digger";
                    Piece p = gameClass.Go_digger_obj.GetComponent<Piece>();
                    p.targetX = item.x;
                    p.targetY = item.y;
                    // currentY starts at "10" for every initial piece, meaning it starts off the
                    // board until its fall is played.
                    p.currentY = 10 + "";
                    pieceList.Add(gameClass.Go_digger_obj);
                    break;
                default: break;
            }

            // Each jewel clone is found again by its "x{col}y{row}" name; this only works when no
            // other active object already carries that name.
            GameObject currentObj = GameObject.Find(item.name);
            // The digger is already configured and listed in case 30, and it also has no "x..y.."
            // clone to find, so it is skipped here.
            if (item.type != 30)
            {
                Piece currentP = currentObj.GetComponent<Piece>();
                currentP.targetX = item.x;
                currentP.targetY = item.y;
                currentP.currentY = 10 + "";
                currentP.type = item.type;
                currentP.isSuppliment = false;
                pieceList.Add(currentObj);
                initStrForSet += item.x + ":" + item.y + ":" + item.type + ";";
            }
        }

        // Refill pieces sit in rows above the board (y from int_grid upward); their currentY
        // equals targetY and isSuppliment is true.
        List<PStruct> supplimentPieceList = GetSuppliment(supplimentStr);
        foreach (PStruct item in supplimentPieceList)
        {

            int randomDropNo = int.Parse(item.x);
            Vector3 initV3;
            if (GlobalClass.GameClass.int_level == 0){initV3 = new Vector3(-0.3f + randomDropNo * 0.7f, 5, -0.2f);}
            else if (GlobalClass.GameClass.int_level == 1){initV3 = new Vector3(-0.3f + randomDropNo * 0.7f,5, -0.2f);}
            else{initV3 = new Vector3(-1 + randomDropNo * 0.7f, 5, -0.2f);}
            switch (item.type)
            {
                case 1: Instantiate(gameClass.Go_jewel1_White, initV3, gameObject.transform.rotation).name = item.name;break;
                case 2: Instantiate(gameClass.Go_jewel1_Green, initV3 , gameObject.transform.rotation).name = item.name; break;
                case 3: Instantiate(gameClass.Go_jewel1_Black, initV3,gameObject.transform.rotation).name = item.name; break;
                case 4: Instantiate(gameClass.Go_jewel1_Agate, initV3 , gameObject.transform.rotation).name = item.name; break;
                case 5: Instantiate(gameClass.Go_jewel1_Amber, initV3, gameObject.transform.rotation).name = item.name; break;
                case 11: Instantiate(gameClass.Go_jewel2_emerald, initV3, gameObject.transform.rotation).name = item.name; break;
                case 12: Instantiate(gameClass.Go_jewel2_CatEye, initV3, gameObject.transform.rotation).name = item.name; break;
                case 13: Instantiate(gameClass.Go_jewel2_Amethyst, initV3, gameObject.transform.rotation).name = item.name; break;
                case 14: Instantiate(gameClass.Go_jewel2_Jade, initV3, gameObject.transform.rotation).name = item.name; break;
                case 15: Instantiate(gameClass.Go_jewel2_Pearl, initV3, gameObject.transform.rotation).name = item.name; break;
                case 21: Instantiate(gameClass.Go_jewel3_Ruby, initV3, gameObject.transform.rotation).name = item.name; break;
                case 22: Instantiate(gameClass.Go_jewel3_Green, initV3, gameObject.transform.rotation).name = item.name; break;
                case 23: Instantiate(gameClass.Go_jewel3_Topaz, initV3,gameObject.transform.rotation).name = item.name; break;
                case 24: Instantiate(gameClass.Go_jewel3_Sapphire, initV3 , gameObject.transform.rotation).name = item.name; break;
                case 25: Instantiate(gameClass.Go_jewel3_Diamond, initV3 , gameObject.transform.rotation).name = item.name; break;
                default: break;
            }

            // Refill pieces must have one of the jewel type codes, or the lookup by name finds no
            // clone.
            GameObject currentObj = GameObject.Find(item.name); Piece currentP = currentObj.GetComponent<Piece>();
            currentP.targetX = item.x;
            currentP.targetY = item.y;
            currentP.currentY = item.y;
            currentP.type = item.type;
            currentP.isSuppliment = true;
            pieceList.Add(currentObj);
            
        }

        // All pieces start hidden; revealing them is left to the Piece's own fall handling.
        foreach (GameObject item in pieceList)
        {
            item.GetComponent<Renderer>().enabled = false;
        }

        // 出现
        int pieceDeletedAmount = 0;
        float waitingTime = 0;
        // Plays exactly int_grid * int_grid falls, one per board cell, so initStr must supply
        // int_grid rows of int_grid values.
        int totalPiecesNumber = GlobalClass.GameClass.int_grid * GlobalClass.GameClass.int_grid;
        bool findPiece;
        for (int i = 0; i < totalPiecesNumber; i++)
        {
            findPiece = false;
            while (!findPiece)
            {
                int pieceShow;
                // The random pick is limited to the first pieceDeletedAmount + int_grid list
                // entries, so higher rows only become candidates as lower ones start falling; for
                // a 4x4 board the first pick is among indices 0 to 3, and after 12 falls all 16
                // are eligible.
                if (pieceDeletedAmount < GlobalClass.GameClass.int_grid * (GlobalClass.GameClass.int_grid - 1))
                { 
                    pieceShow = Random.Range(0, pieceDeletedAmount + GlobalClass.GameClass.int_grid); 
                }
                else
                { 
                    pieceShow = Random.Range(0, GlobalClass.GameClass.int_grid * GlobalClass.GameClass.int_grid); // 随机出现某一个
                }
                Piece currentDroppingPiece = pieceList[pieceShow].GetComponent<Piece>();
                bool availableToDrop = true;
                // A piece may fall only after every piece below it in its column, rows 0 to
                // targetY - 1, has started falling, so columns fill from the bottom up.
                for (int n = 0; n < int.Parse(currentDroppingPiece.targetY); n++)
                {
                    GameObject underPiece = GetPieceByTargetXY(currentDroppingPiece.targetX, n + "");
                    if (!underPiece.GetComponent<Piece>().initFall)
                    {
                        availableToDrop = false;
                        break;
                    }
                }
                if (!currentDroppingPiece.initFall && availableToDrop)
                {
                    // BeginToFall receives the accumulated delay, and each accepted piece adds
                    // PieceSpeed.Speed.FallTime1, so the falls play one after another.
                    currentDroppingPiece.SendMessage("BeginToFall", waitingTime);
                    currentDroppingPiece.initFall = true;
                    pieceDeletedAmount++;
                    waitingTime += PieceSpeed.Speed.FallTime1;
                    findPiece = true;
                }       
            }
        }

        // The first refill row (targetY == int_grid) then drops one column per 0.1 s, sweeping
        // left to right or right to left with equal chance.
        float randomFall = Random.value;
        if (randomFall < 0.5f)
        {
            for (int i = 0; i < GlobalClass.GameClass.int_grid; i++)
            {
                GameObject lastPiece = GetPieceByTargetXY(i + "", GlobalClass.GameClass.int_grid + "");
                lastPiece.SendMessage("BeginToFall", waitingTime);
                waitingTime += 0.1f;
            }
        }else
        {
            for (int i = GlobalClass.GameClass.int_grid - 1; i >= 0; i--)
            {
                GameObject lastPiece = GetPieceByTargetXY(i + "", GlobalClass.GameClass.int_grid + "");
                lastPiece.SendMessage("BeginToFall", waitingTime);
                waitingTime += 0.1f;
            }
        }
        // waitingTime now holds the start time of the last fall, which is when the drop sound is
        // stopped.
        Invoke("FallSoundStop", waitingTime);
    }

    /// <summary>
    /// Removes the cells of the current group in the current turn and plays an explosion on each,
    /// then tells the pieces above them in the same column to move down.
    /// </summary>
    private void ShowGroupExplosion()
    {
        // 群体枪击部分bomb显示
        for (int i = 0; i < gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup].Length; i++)
        {
            PStruct currentPiece = gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup][i];
            // Matches by targetX and currentY, so the cells in turnDesData must be given in
            // current positions, not target ones.
            GameObject currentObj = GetPieceByCurrentXY(currentPiece.x, currentPiece.y);
            pieceList.Remove(currentObj);
            Destroy(currentObj);

            Vector3 aniV3;
            int posX = int.Parse(currentPiece.x);
            int posY = int.Parse(currentPiece.y);
            // Explosion y uses the same 0.7 spacing from -2.2: row 3 gives -2.2 + 2.1 = -0.1.
            if (GlobalClass.GameClass.int_level == 0){aniV3 = new Vector3(-0.3f + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
            else if (GlobalClass.GameClass.int_level == 1){aniV3 = new Vector3(-0.3f + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
            else{aniV3 = new Vector3(-1 + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
            GameObject ani = (GameObject)Instantiate(gameClass.Go_ani_obj, aniV3, Quaternion.identity);
            // Animations are kept in aniList so ClearList can destroy them.
            aniList.Add(ani);
            NGUITools.PlaySound(GlobalClass.MusicInfo.Go_Radio_Bomb);
        }

        // 群体枪击部分下落
        for (int i = 0; i < gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup].Length; i++)
        {
            PStruct currentPiece = gameClass.turnDesData[gameClass.int_currentTurn][gameClass.int_currentGroup][i];
            if (pieceList != null) 
            {
                foreach (GameObject item in pieceList)
                {
                    Piece itemPiece = item.GetComponent<Piece>();
                    // A remaining piece gets one UpdateTargetY for each removed cell below it in
                    // its column, so a piece above two removed cells is sent the message twice.
                    if (currentPiece.x == itemPiece.targetX && int.Parse(currentPiece.y) < int.Parse(itemPiece.currentY))
                    {
                        item.SendMessage("UpdateTargetY");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the digger: pieces above it in its column are told to move down, then it is removed
    /// from pieceList and destroyed, and an explosion named "digger_ani" is played at its cell.
    /// </summary>
    private void ShowDiggerExplosion()
    {

        Piece gp = gameClass.Go_digger_obj.GetComponent<Piece>();
        foreach (GameObject item in pieceList)
        {
            Piece itemPiece = item.GetComponent<Piece>();
            // Compares against the digger's targetY, with currentY for the other pieces, as the
            // group explosion does.
            if (gp.targetX == itemPiece.targetX && int.Parse(gp.targetY) < int.Parse(itemPiece.currentY))
            {
                item.SendMessage("UpdateTargetY");
            }
        }

        pieceList.Remove(gameClass.Go_digger_obj);
        // Destroy takes effect at the end of the frame; SetActive(false) hides the digger at once,
        // and gp's fields are still read below before the frame ends.
        Destroy(gameClass.Go_digger_obj);
        gameClass.Go_digger_obj.SetActive(false);
        gameClass.Go_digger_obj = null;
        Vector3 aniV3 = Vector3.zero;
        int posX = int.Parse(gp.targetX);
        int posY = int.Parse(gp.targetY);
        // Unlike the other position blocks, levels other than 0, 1 and 2 leave aniV3 at
        // Vector3.zero.
        if (GlobalClass.GameClass.int_level == 0){aniV3 = new Vector3(-0.3f + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
        else if (GlobalClass.GameClass.int_level == 1) {aniV3 = new Vector3(-0.3f + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
        else if (GlobalClass.GameClass.int_level == 2){aniV3 = new Vector3(-1 + posX * 0.7f, -2.2f + posY * 0.7f, -0.2f);}
        GameObject ani = (GameObject)Instantiate(gameClass.Go_ani_obj, aniV3, Quaternion.identity);
        ani.name = "digger_ani";
        NGUITools.PlaySound(GlobalClass.MusicInfo.Go_Radio_Bomb);
        aniList.Add(ani);
        // DeleteAnimation runs after the configured animation time.
        Invoke("DeleteAnimation", PieceSpeed.Speed.DeleteAnimation);
    }
    
    #endregion

    #region 分组始末
    /// <summary>
    /// Shows the current group's piece count, score and jewel icon, then spawns a floating copy of
    /// the result panel and sets isjudgeStop.
    /// </summary>
    private void ShowGroupBallance()
    {
        // 界面分数生成
        GameUI.Label_groupAmount.text = GetGroupPieceAmount() + "";
        GameUI.Label_groupScore.text = GetGroupTotalScore() + "";

        // 这一组的宝石种类
        switch (GetGroupType())
        {
            // Sprite names number the 15 jewel types in order: codes 1-5 map to "1"-"5", 11-15 to
            // "6"-"10", and 21-25 to "11"-"15"; any other code leaves the sprite as it was.
            case 1:  GameUI.Sprite_jewel.spriteName = "1"; break;
            case 2:  GameUI.Sprite_jewel.spriteName = "2"; break;
            case 3:  GameUI.Sprite_jewel.spriteName = "3"; break;
            case 4:  GameUI.Sprite_jewel.spriteName = "4"; break;
            case 5:  GameUI.Sprite_jewel.spriteName = "5";break;
            case 11: GameUI.Sprite_jewel.spriteName = "6"; break;
            case 12: GameUI.Sprite_jewel.spriteName = "7"; break;
            case 13: GameUI.Sprite_jewel.spriteName = "8"; break;
            case 14: GameUI.Sprite_jewel.spriteName = "9"; break;
            case 15: GameUI.Sprite_jewel.spriteName = "10"; break;
            case 21: GameUI.Sprite_jewel.spriteName = "11"; break;
            case 22: GameUI.Sprite_jewel.spriteName = "12"; break;
            case 23: GameUI.Sprite_jewel.spriteName = "13"; break;
            case 24: GameUI.Sprite_jewel.spriteName = "14"; break;
            case 25: GameUI.Sprite_jewel.spriteName = "15"; break;
            
        }

        // The text and sprite were set on the template just before, so the clone copies those
        // values.
        GameObject go = (GameObject)Instantiate(GameUI.Go_groupBallance, GameUI.Go_groupBallance.transform.position, GameUI.Go_groupBallance.transform.rotation);
        go.transform.parent = GameUI.Go_InfoPanel.transform;
        go.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
        // After localPosition is set, the clone drifts upward at 0.8 units per second by its
        // Rigidbody velocity; it is kept in groupBallanceList so ClearList destroys it.
        go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0.8f, 0);
        go.transform.localPosition = new Vector3(-12, -110, 0);
        groupBallanceList.Add(go);
        gameClass.isjudgeStop = true;
    }
    #endregion

    #region 方法
    /// <summary>
    /// Finds a piece by column and current row; the match is passed through the shared
    /// str_compareX/str_compareY fields, so these lookups must not be interleaved.
    /// </summary>
    private GameObject GetPieceByCurrentXY(string PosX, string PosY)
    {
        gameClass.str_compareX = PosX;
        gameClass.str_compareY = PosY;
        // List.Find returns null when no piece matches; the callers use the result without a null
        // check.
        return pieceList.Find(FindCurrentXYSame);
    }
    /// <summary>
    /// Predicate for GetPieceByCurrentXY: compares targetX and currentY as strings, so "03" would
    /// not match "3".
    /// </summary>
    public bool FindCurrentXYSame(GameObject g)
    {
        Piece p = g.GetComponent<Piece>();
        if (p.targetX == gameClass.str_compareX && p.currentY == gameClass.str_compareY)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same lookup as GetPieceByCurrentXY but on targetY, which is where a piece is heading rather
    /// than where it is now.
    /// </summary>
    private GameObject GetPieceByTargetXY(string PosX, string PosY)
    {
        gameClass.str_compareX = PosX;
        gameClass.str_compareY = PosY;
        return pieceList.Find(FindTargetXYSame);
    }
    public bool FindTargetXYSame(GameObject g)
    {
        Piece p = g.GetComponent<Piece>();
        if (p.targetX == gameClass.str_compareX && p.targetY == gameClass.str_compareY)
        {
            return true;
        }
        return false;
    }
    // 转换字符串为PStruct
    private List<PStruct> GetInitPieces(string str)
    {
        List<PStruct> strList = new List<PStruct>();
        // RemoveEmptyEntries drops empty segments, so a trailing ';' or ',' adds no cell; any cell
        // that is not a number makes int.Parse throw.
        string[] s = str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < s.Length; i++)
        {
            string[] s1 = s[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < s1.Length; j++)
            {
                string name = "x" + j + "y" + i;
                PStruct piece = new PStruct(name, int.Parse(s1[j]), j + "", i + "");
                strList.Add(piece);
            }
        }
        return strList;
    }

    /// <summary>
    /// Unlike GetInitPieces, each ';' segment here is a column: segment i is x = i, and its entries
    /// stack upward from row int_grid.
    /// </summary>
    private List<PStruct> GetSuppliment(string str)
    {
        List<PStruct> strList = new List<PStruct>();
        string[] s = str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < s.Length; i++)
        {
            string[] s1 = s[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < s1.Length; j++)
            {
                string name;
                int realJ;
                // The offsets 4, 5 and 6 equal the grid sizes ShowLevel sets for levels 0, 1 and
                // 2, so the first refill entry of column 2 on level 1 becomes "x2y5".
                if (GlobalClass.GameClass.int_level == 0) {realJ = j + 4;}
                else if (GlobalClass.GameClass.int_level == 1) {realJ = j + 5;}
                else {realJ = j + 6;}
                name = "x" + i + "y" + realJ;
                PStruct piece = new PStruct(name, int.Parse(s1[j]), i + "", realJ + "");
                strList.Add(piece);
            }
        }
        return strList;
    }

    // 最低层掉落数组
    private PStruct[][][] GetTurnDesData(string str)
    {
        // "null$" or an empty string means nothing drops this round, and returns null without
        // changing int_turnsThisRound.
        if (str == "null$" || str == string.Empty) // 没有掉落
        {
            return null;
        }
        // Turns are split on '$', groups within a turn on '#', cells on ';', and each cell on ',';
        // the result is indexed [turn][group][cell].
        string[] s = str.Split(new char[] { '$' }, System.StringSplitOptions.RemoveEmptyEntries);
        gameClass.int_turnsThisRound = s.Length;
        PStruct[][][] currentPS = new PStruct[s.Length][][];
        for (int i = 0; i < s.Length; i++)
        {
            string[] s1 = s[i].Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
            PStruct[][] eachPS = new PStruct[s1.Length][];
            for (int j = 0; j < s1.Length; j++)
            {
                string[] s2 = s1[j].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                PStruct[] onePS = new PStruct[s2.Length];
                for (int k = 0; k < s2.Length; k++)
                {
                    string[] s3 = s2[k].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    // The second comma field is passed first to PStruct, and each cell needs at
                    // least two fields or s3[1] throws.
                    PStruct p = new PStruct(s3[1], s3[0]);
                    onePS[k] = p;
                }
                eachPS[j] = onePS;
            }
            currentPS[i] = eachPS;
        }      
        return currentPS;
    }
    /// <summary>
    /// Group records in str_groupBallanceData are split on ';' and picked by int_groupInRound;
    /// field 0 is returned here as the jewel type.
    /// </summary>
    int GetGroupType()
    {
        int groupType = 21;
        string[] strGetGroups = GlobalClass.GameClass.str_groupBallanceData.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] performSortValues = strGetGroups[gameClass.int_groupInRound].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        // The starting value of groupType is always overwritten here, so it is never returned.
        groupType = int.Parse(performSortValues[0]);
        return groupType;
    }
    /// <summary>
    /// Field 1 of the same record is the group's piece count.
    /// </summary>
    int GetGroupPieceAmount()
    {
        int groupAmount = 11;
        string[] strGetGroups = GlobalClass.GameClass.str_groupBallanceData.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] performSortValues = strGetGroups[gameClass.int_groupInRound].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        groupAmount = int.Parse(performSortValues[1]);
        return groupAmount;
    }
    /// <summary>
    /// Field 3 is the group's score; field 2 is not read by these helpers.
    /// </summary>
    int GetGroupTotalScore()
    {
        int groupScore = 250;
        string[] strGetGroups = GlobalClass.GameClass.str_groupBallanceData.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] performSortValues = strGetGroups[gameClass.int_groupInRound].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        groupScore = int.Parse(performSortValues[3]);
        return groupScore;
    }

    // 显示关卡
    public void ShowLevel()
    {
        // Each level sets the board size (4, 5 or 6) and its start flag; language values other
        // than the two checked here keep the sprites unchanged.
        switch (GlobalClass.GameClass.int_level)
        {
            // 每次进入游戏的等级
            case 0:
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName="Sprite_Level1";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level1";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName = "陈大伟Sprite_Level1_1";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level1_1";
                }
                GlobalClass.GameClass.int_grid = 4;
                gameClass.isSendStartLevel1 = true;
                break;
            case 1:
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName = "Sprite_Level2";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level2";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName = "陈大伟Sprite_Level1_2";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level2_2";
                   
                }

                GlobalClass.GameClass.int_grid = 5;

                gameClass.isSendStartLevel2 = true;          
                break;
            case 2:
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName="Sprite_Level3";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level3";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    GameUI.Bg_Gauanqia.spriteName = "陈大伟Sprite_Level1_3";
                    GameUI.Bg_GameLevel.spriteName = "Game_Level3_3";
                }
                GlobalClass.GameClass.int_grid = 6;

                gameClass.isSendStartLevel3 = true;
                break;
        }
    }

    // 砖块显示
    private void ShowBrick()
    {
        // Each bar shows its brick count divided by 15, so a count of 15 fills it; a negative
        // value leaves the bar as it was.
        if (GlobalClass.GameClass.f_brickArray[0] >= 0)
        {
            GameUI.Pro_WallRight.value = GlobalClass.GameClass.f_brickArray[0] / 15 ;
        }
        
        if (GlobalClass.GameClass.f_brickArray[1] >= 0)
        {
            GameUI.Pro_WallLeft.value = GlobalClass.GameClass.f_brickArray[1] / 15;
        }
        if (GlobalClass.GameClass.f_brickArray[2] >= 0)
        {
            GameUI.Pro_WallButton.value = GlobalClass.GameClass.f_brickArray[2]/ 15;
        }
    }
    #endregion

    #region 更新分数和动画
    /// <summary>
    /// Shows the stored last scores; the usable score passed to the Lua shop panel is total minus
    /// today, so a total of 1000 and today of 300 send "700".
    /// </summary>
    private void UpdateLastScore()
    {
        GameUI.Label_SlotScore.text = GlobalClass.GameClass.isexperience?"0":GlobalClass.UserInfo.str_Game_lastSlotScore;
        GameUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_lastTotalScore;
        // Both stored strings must hold integers in long range, or long.Parse throws.
        string lastUsableScore = (long.Parse(GlobalClass.UserInfo.str_Game_lastTotalScore) - long.Parse(GlobalClass.UserInfo.str_Game_lastTodayScore)).ToString();
        
        LuaFramework.Util.CallMethod("Panel_PropShop_Ctrl", "SetUserScoreBSFB", (lastUsableScore));
        GameUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_lastTodayScore;
    }

    /// <summary>
    /// Sets the slot label at once, then picks the step sizes for the counting animation of the
    /// today and total labels.
    /// </summary>
    private void UpdateCurrentScore()
    {
        // 立刻改变老虎机ui的红利金额
        GameUI.Label_SlotScore.text = GlobalClass.GameClass.isexperience?"0":GlobalClass.UserInfo.str_Game_currentSlotScore;
        // Both step sizes are chosen by the today gap alone: a gap of 150 gives a today step of
        // 15, about ten ticks, while a gap of 10 or less gives steps of 1.
        if (long.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - long.Parse(GameUI.Label_TodayScore.text) > 10)
        {
            gameClass.int_AddTodayScore = (int)((long.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - long.Parse(GameUI.Label_TodayScore.text))/10);
            gameClass.int_AddTotalScore = (int)((long.Parse(GlobalClass.UserInfo.str_Game_currentTotalScore) - long.Parse(GameUI.Label_TotalScore.text))/10);
        }
        else
        {
            gameClass.int_AddTodayScore = 1;
            gameClass.int_AddTotalScore = 1;
        }

        // Started by name, so it can also be stopped by name with StopCoroutine.
        StartCoroutine("UpdateCurrentToday_TotalScore");
    }

    /// <summary>
    /// Adds one step to each label that has not reached its target, caps it at that target, waits
    /// 0.05 s and starts itself again until both labels match.
    /// </summary>
    private System.Collections.IEnumerator UpdateCurrentToday_TotalScore()
    {
        // 每过0.05秒加一次分
        // 今天分数增加
        if (GameUI.Label_TodayScore.text != GlobalClass.UserInfo.str_Game_currentTodayScore)
        {
            GameUI.Label_TodayScore.text = (long.Parse(GameUI.Label_TodayScore.text) + gameClass.int_AddTodayScore).ToString();
            // The cap replaces an overshoot with the exact target string, so the string
            // comparisons above can end the loop.
            if (long.Parse(GameUI.Label_TodayScore.text) > long.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore))
            {
                GameUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_currentTodayScore;
            }
        }

        // 总分数增加
        if (GameUI.Label_TotalScore.text != GlobalClass.UserInfo.str_Game_currentTotalScore)
        {
            GameUI.Label_TotalScore.text = (long.Parse(GameUI.Label_TotalScore.text) + gameClass.int_AddTotalScore).ToString();
            if (long.Parse(GameUI.Label_TotalScore.text) > long.Parse(GlobalClass.UserInfo.str_Game_currentTotalScore))
            {
                GameUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_currentTotalScore;
            }
        }

        yield return new WaitForSeconds(0.05f);
        // Each round is a new coroutine, so StopCoroutine by name only stops the one currently
        // running.
        if (GameUI.Label_TodayScore.text != GlobalClass.UserInfo.str_Game_currentTodayScore ||
            GameUI.Label_TotalScore.text != GlobalClass.UserInfo.str_Game_currentTotalScore)
        {
            StartCoroutine("UpdateCurrentToday_TotalScore");
        }
    }
    #endregion

    #region 计时器
    // 进入寻宝界面
    private System.Collections.IEnumerator EnterSearch()
    {
        // After two seconds, clears all board objects, cancels every pending Invoke on this
        // component, reports the level finished to the plugin SDK and loads the "4_LZTB" scene.
        yield return new WaitForSeconds(2);
        ClearList();
        CancelInvoke();
        PluginsSDK.FinishLevel("Game_Phone");
        Application.LoadLevel("4_LZTB");
    }
    #endregion
}
