/*
 * Turns the rows in GlobalClass.Ranklist.str_RanklistInfo_Group into ranking-list entries for one
 * of five tabs, and fills that tab's line about the player's own rank. CreateRanklistInfo reads
 * the rows and str_Ranklist_Type, splits each row into parallel arrays on GlobalClass.Ranklist,
 * clones the tab's row template under the tab's Grid, and records each clone in that tab's list.
 * It then writes the own-rank summary from the str_Ranklist_My* fields, so those fields, the rows
 * and the type must all be set before it runs. The other methods show a tip, leave for the hall,
 * or open an identity dialog whose callback may lead back to the hall.
 */
using System;
using System.Collections.Generic;

using static GlobalClass;
using UnityEngine;
using Client.UIScript;

public partial class GamePanelController_Phone : UnityEngine.MonoBehaviour, IEventListener
{






    //CreatRanklistInfo
    private void CreateRanklistInfo()
    {
        // Each entry holds one split row, and every array below shares the same index i, so entry
        // i of str_NickName belongs to entry i of str_UserID.
        GlobalClass.Ranklist.str_RanklistData = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length][];

        //sort data
        GlobalClass.Ranklist.str_Ranklist = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
        GlobalClass.Ranklist.str_UserID = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
        GlobalClass.Ranklist.str_NickName = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
        GlobalClass.Ranklist.str_UserCount = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];
        GlobalClass.Ranklist.str_UserCP = new string[GlobalClass.Ranklist.str_RanklistInfo_Group.Length];

        int Group_Num = GlobalClass.Ranklist.str_RanklistInfo_Group.Length;
        // The type text is 1-based and the tab index is 0-based, so "2" gives 1; this single index
        // picks the template, the row list and the panel. Non-numeric text makes int.Parse throw
        // before any row is built.
        int Type_Num = int.Parse(GlobalClass.Ranklist.str_Ranklist_Type) - 1;
        for (int i = 0; i < Group_Num; i++)
        {
            // Each row needs at least five non-empty comma-separated fields. RemoveEmptyEntries
            // drops empty fields, so an empty nickname would shift the count into the nickname
            // slot, and a row left with fewer than five fields throws IndexOutOfRangeException.
            // For example, "3,u42,Ann,1200,50" gives rank "3", ID "u42", nickname "Ann", count
            // "1200" and fifth field "50".
            GlobalClass.Ranklist.str_RanklistData[i] = GlobalClass.Ranklist.str_RanklistInfo_Group[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            GlobalClass.Ranklist.str_Ranklist[i] = GlobalClass.Ranklist.str_RanklistData[i][0];
            GlobalClass.Ranklist.str_UserID[i] = GlobalClass.Ranklist.str_RanklistData[i][1];
            GlobalClass.Ranklist.str_NickName[i] = GlobalClass.Ranklist.str_RanklistData[i][2];
            GlobalClass.Ranklist.str_UserCount[i] = GlobalClass.Ranklist.str_RanklistData[i][3];
            // The fifth field changes meaning by tab: it fills the CP label on tab 1, the award on
            // tab 2 and the time on tabs 3 and 4.
            GlobalClass.Ranklist.str_UserCP[i] = GlobalClass.Ranklist.str_RanklistData[i][4];

            // Each row is a fresh clone of the template for this tab, so the template itself never
            // appears in the list.
            GameObject go_cfph = (GameObject)Instantiate(RanklistUI.Go_RanklistInfo[Type_Num].gameObject, RanklistUI.Go_RanklistInfo[Type_Num].transform.localPosition, Quaternion.identity);
            // This method only appends to the per-tab lists, so rows from an earlier call for the
            // same tab stay listed beside the new ones.
            if (Type_Num == 0)
            {
                Go_RanklistInfoList_CFPH.Add(go_cfph);
            }
            else if(Type_Num == 1)
            {
                Go_RanklistInfoList_JRXYX.Add(go_cfph);
            }
            else if (Type_Num == 2)
            {
                Go_RanklistInfoList_ZRXYX.Add(go_cfph);
            }
            else if(Type_Num == 3)
            {
                Go_RanklistInfoList_LJJ.Add(go_cfph);
            }
            else if (Type_Num == 4)
            {
                Go_RanklistInfoList_GDJ.Add(go_cfph);
            }

            
            // Find returns null if the tab panel has no child named "Grid". Assigning
            // transform.parent keeps the clone's world transform, which is why the scale is reset
            // further down.
            go_cfph.transform.parent = RanklistUI.Go_Panel_Ranklist[Type_Num].transform.Find("Grid");

            go_cfph.transform.Find("Label_NickName").GetComponent<UILabel>().text =GlobalClass.Ranklist.str_NickName[i];
            go_cfph.transform.Find("Label_Count").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCount[i];
            // Tabs 3 and 4 get no rank text, so their templates are never searched for a
            // "Label_Rank" child.
            if (Type_Num != 3 && Type_Num != 4)
            {

                UILabel label_rank = go_cfph.transform.Find("Label_Rank").GetComponent<UILabel>();
                label_rank.text = GlobalClass.Ranklist.str_Ranklist[i];
                //top3 label color effect
                if (GlobalClass.Ranklist.str_Ranklist[i] == "1" || GlobalClass.Ranklist.str_Ranklist[i] == "2" || GlobalClass.Ranklist.str_Ranklist[i] == "3")
                {
                    label_rank.color = new Color(255f, 216f, 0);
                    label_rank.fontStyle = FontStyle.Bold;
                }
            }


            // Only tab 1 rows carry like and unlike buttons.
            if (Type_Num == 1)
            {
                go_cfph.transform.Find("Label_UserCP").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
                // The row's Ranklist_LikeOrUnLike component gets this row's user ID and fifth
                // field, so its handlers know which entry they act on.
                go_cfph.transform.GetComponent<Ranklist_LikeOrUnLike>().str_UserID = GlobalClass.Ranklist.str_UserID[i];
                go_cfph.transform.GetComponent<Ranklist_LikeOrUnLike>().str_UserCP = GlobalClass.Ranklist.str_UserCP[i];
                // Both buttons are switched on first; the checks below may then switch them off
                // for this row.
                go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = true;
                go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = true;
                // Every tab 1 row adds two entries, Like and then UnLike, so row k's buttons sit
                // at list positions 2k and 2k+1 as long as the list starts empty.
                Btn_MyLikeOrUnLikeList.Add(go_cfph.transform.Find("Btn_Like").gameObject);
                Btn_MyLikeOrUnLikeList.Add(go_cfph.transform.Find("Btn_UnLike").gameObject);

                // The length of str_MyLikeOrUnLikeID is stored in int_MyLikeOrUnLikeTime. A null
                // or empty array sets it to 0 in the else branch.
                if (GlobalClass.Ranklist.str_MyLikeOrUnLikeID != null && GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length != 0)
                {
                    GlobalClass.Ranklist.int_MyLikeOrUnLikeTime = GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length;

                    // With ["u7"], only the row whose ID is "u7" loses its buttons. With two IDs,
                    // rows matching either one do. With three IDs, every row does. With four or
                    // more, no branch matches and the buttons stay enabled.
                    if (GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 1)
                    {
                        if (GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[0])
                        {
                            go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
                            go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
                        }
                    }
                    else if (GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 2)
                    {
                        if (GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[0])
                        {
                            go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
                            go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
                        }
                        if (GlobalClass.Ranklist.str_UserID[i] == GlobalClass.Ranklist.str_MyLikeOrUnLikeID[1])
                        {
                            go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
                            go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
                        }
                    }
                    else if (GlobalClass.Ranklist.str_MyLikeOrUnLikeID.Length == 3)
                    {
                        go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = false;
                        go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = false;
                    }

                }
                else
                {
                    GlobalClass.Ranklist.int_MyLikeOrUnLikeTime = 0;

                    go_cfph.transform.Find("Btn_Like").GetComponent<UIButton>().isEnabled = true;
                    go_cfph.transform.Find("Btn_UnLike").GetComponent<UIButton>().isEnabled = true;
                }
            }
            if (Type_Num == 2)
            {
                // Only the exact text "0" counts as no award; any other value, including "00", is
                // shown as it is.
                if (GlobalClass.Ranklist.str_UserCP[i] != "0")
                {
                    go_cfph.transform.Find("Label_AwardCount").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
                }
                else
                {
                    // A language other than these two leaves the award label with the template's
                    // text; the same holds for every localized label below.
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        go_cfph.transform.Find("Label_AwardCount").GetComponent<UILabel>().text = "无奖励";
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        go_cfph.transform.Find("Label_AwardCount").GetComponent<UILabel>().text = "無獎勵";
                    }
                }
            }

            if (Type_Num == 3 || Type_Num == 4)
            {
                // On tabs 3 and 4 the fifth field is shown as a time label instead of CP or an
                // award.
                go_cfph.transform.Find("Label_Time").GetComponent<UILabel>().text = GlobalClass.Ranklist.str_UserCP[i];
            }


            // Reparenting kept the world scale, so the local scale is set back to one to match the
            // grid's own scale.
            go_cfph.transform.localScale = Vector3.one;
        }


        // The grid is switched on only after every row is parented, so its layout sees the full
        // set of rows.
        RanklistUI.Go_Panel_Ranklist[Type_Num].transform.Find("Grid").GetComponent<UIGrid>().enabled = true;

        // An empty or null own rank (an unranked player) leaves myRank at 0.
        int myRank;
        int.TryParse(GlobalClass.Ranklist.str_Ranklist_MyRanklist, out myRank);
        //总榜前显示玩家自己的完整信息
        if (Type_Num == 0)
        {
            // An empty or null rank reads as 0, the unranked branch. A rank above 100 or below 0
            // matches no branch and leaves the label unchanged.
            if (myRank == 1)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    // In NGUI label markup, [FF3030] starts a colour and [-] ends it, so only the
                    // points and the rank are tinted.
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                                 + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您當前擁有[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                                 + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                }
            }
            else if (myRank >= 2 && myRank <= 100)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    // Ranks 2 to 100 also show str_Ranklist_MyLessCount as the gap to the entry
                    // above; rank 1 has no entry above it, so it shows no gap.
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                             + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                             + "，与前一名相差[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount + "[-]点数";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您當前擁有[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                         + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                         + "，與前一名相差[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount + "[-]點數";
                }
            }
            else if (myRank == 0 || 
                     GlobalClass.Ranklist.str_Ranklist_MyRanklist == string.Empty ||
                     GlobalClass.Ranklist.str_Ranklist_MyRanklist == null)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您当前拥有的点数未进入排行榜，请继续努力。";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_CFPH.text = "您當前擁有的點數未進入排行榜，請繼續努力。";
                }
            }
        }

        //金日信用星前显示玩家自己的完整信息
        else if (Type_Num == 1)
        {
            // This follows the same rank bands as tab 0 (1, 2..100, 0), with today's wording.
            if (myRank == 1)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                                 + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                                 + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                }
            }
            else if (myRank >= 2 && myRank <= 100)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                             + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                             + "，与前一名相差[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount + "[-]点数";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP
                                                         + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                         + "，與前一名相差[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount + "[-]點數";
                }
            }
            else if (myRank == 0 || 
                     GlobalClass.Ranklist.str_Ranklist_MyRanklist == string.Empty ||
                     GlobalClass.Ranklist.str_Ranklist_MyRanklist == null)
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累计获得点数不够进入排行榜，请继续努力";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_JRXYX.text = "您今日累計獲得點數不夠進入排行榜，請繼續努力";
                }
            }
        }
        //昨日信用星显示玩家自己的排名和领取奖励
        else if (Type_Num == 2)
        {
            // On tab 2, only ranks 1 to 20 show points and a claim state. Rank 0, an unparsable
            // rank and any rank above 20 fall to the final else, which shows the out-of-list
            // message and disables the receive button.
            if (myRank >= 1 && myRank <= 20)
            {
                // On this tab str_Ranklist_MyCP is the award amount. int.Parse throws on empty or
                // non-numeric text, so a ranked player must have a numeric value here.
                if (int.Parse(GlobalClass.Ranklist.str_Ranklist_MyCP) != 0)
                {
                    // isReceive true shows the claimable wording and enables the receive button;
                    // false shows the already-claimed wording and disables it. For example, rank
                    // 5, award "300" and isReceive true give an enabled button.
                    if (GlobalClass.Ranklist.isReceive == true)
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        {
                            // On this tab str_Ranklist_MyLessCount carries the player's own points
                            // for the day, not a gap to the entry above.
                            RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                                      + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                                      + "，可领取奖励[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]点数";
                        }
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        {
                            RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                      + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                      + "，可領取獎勵[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]點數";
                        }
                        RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = true;
                    }
                    else if (GlobalClass.Ranklist.isReceive == false)
                    {
                        if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                        {
                            RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                                      + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                                      + "，已领取奖励[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]点数";
                        }
                        else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                        {
                            RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                                      + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]"
                                                                      + "，已領取獎勵[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyCP + "[-]點數";
                        }
                        RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
                    }
                }
                else
                {
                    // A zero award still shows the points and the rank, but with no claim wording,
                    // and the button is disabled.
                    if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                    {
                        RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计获得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                                  + "[-]点数，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                    }
                    else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                    {
                        RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累計獲得[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyLessCount
                                                               + "[-]點數，排名[FF3030]" + GlobalClass.Ranklist.str_Ranklist_MyRanklist + "[-]";
                    }
                    RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
                }
            }
            else
            {
                if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累计获得点数不够进入排行榜前[FF3030]100[-]名，请继续努力";
                }
                else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
                {
                    RanklistUI.Label_MyRanklistInfo_ZRXYX.text = "您昨日累計獲得點數不夠進入排行榜前[FF3030]100[-]名，請繼續努力";
                }
                // The button is disabled in every branch except the claimable one, so it cannot
                // stay enabled from an earlier call once the state changes.
                RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    //开发瞬间，测试连接
    public void TestConnection()
    {
        // The tips panel is made visible before the coroutine starts, and the error cause and the
        // reset timer are set first so the coroutine reads them from its first step.
        TipsUI.TipsPanel.SetActive(true);
        gameClass.isshowTip = true;
        gameClass.str_errorCause = "3";

        // Resetting the shared timer to 0 makes the tip's timing start from this call.
        gameClass.f_publicTime = 0f;
        // Because the coroutine is started by name, the same string can later stop it with
        // StopCoroutine.
        StartCoroutine("ShowTip");
    }

    public void GoToHall()
    {
        // The exit handler is called directly with null in place of a clicked object.
        OnBtn_KeepExitClick(null);
    }


    //弹窗提示进行人脸识别
    void ShowIDAuthenticat()
    {
        // The common window is opened first, and the identity panel is then taken from it; the
        // callback below relies on win_common to close it.
        UIBaseWindow win_common = UIMgr.GetInstance().StartWindow(new Intent(typeof(Win_Common)));
        var panel_idauthenticat = win_common.GetUIPanel<Panel_IDAuthenticat>(string.Empty);

		// The callback ignores its argument. It always destroys the window it captured, and only
		// when bAgeLegal is false does it go on to leave for the hall.
		panel_idauthenticat.Show(delegate(object obj)
		{
		    UIMgr.GetInstance().DestroyWindow(win_common);
            if (!GlobalClass.HallClass.bAgeLegal)
            {
                GoToHall();
            }
		});
    }
}
