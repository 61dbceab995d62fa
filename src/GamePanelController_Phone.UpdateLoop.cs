/*
 * Runs the game screen's main loop as a coroutine that wakes every 0.1 seconds and polls one-shot
 * flags set elsewhere on gameClass, GlobalClass, GlobalPanel and PayChoicePanel. Most branches
 * clear their flag and then react by showing tips, payment results, scores, task info, loudspeaker
 * messages and board animations. A round moves through a chain of timed steps: a new-round flag
 * builds the board and schedules NewGroup. NewGroup only raises isnewGroup, so each group is
 * handled on a later tick, which then schedules another group or a fall. FallBallance or
 * DiggerFallBallance then start the next turn or call ShowRoundBallance, which settles scores,
 * level changes, the slot reward and auto-play or newbie prompts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using LuaFramework;

public partial class GamePanelController_Phone : MonoBehaviour, IEventListener 
{
	/// <summary>
	/// Never returns; each pass checks every flag in a fixed order, then waits 0.1 seconds of
	/// scaled time, so all reactions below lag their trigger by up to one tick.
	/// </summary>
	IEnumerator MyUpdate()
	{		
		while (true)
		{
			//排行榜开关排行榜列表信息
			if(GlobalClass.Ranklist.isCreatRanklistInfo)
			{
				// The flag is cleared before the call, so if CreateRanklistInfo raises it again
				// the list is rebuilt on the next tick instead of being lost.
				GlobalClass.Ranklist.isCreatRanklistInfo = false;
				CreateRanklistInfo();
			}
			
			if(GlobalClass.GameClass.isPlayPublicVedio)
			{
				GlobalClass.GameClass.isPlayPublicVedio = false;
				// The public replay string has every '&' turned into '%' before playback; the
				// personal replay below is passed through unchanged.
				StartCoroutine(PlayVedio(GlobalClass.GameClass.str_PublicVedioDataBy102.Replace('&','%')));
			}
			
			//播放游戏内所有玩家自己的录像
			if(GlobalClass.GameClass.isPlayMyVedio)
			{
				GlobalClass.GameClass.isPlayMyVedio = false;
				StartCoroutine(PlayVedio(GlobalClass.GameClass.str_MyVedioData));
			}
			
			//退出确认滑块状态
			if(GlobalClass.GameClass.isOpenExitSurePanel)
			{
				// Only a slider value of exactly 1 shows the confirm sprite; any partial drag
				// keeps the other sprite.
				if(ExitSureUI.Slider_Exit.value == 1)
				{
					ExitSureUI.Thumb_Sure.GetComponent<UISprite>().spriteName = "UIBtn_13";
				}
				else
				{
					ExitSureUI.Thumb_Sure.GetComponent<UISprite>().spriteName = "UIBtn_12";
				}
			}
			
			//弹出支付页面错误提示
			if(PayChoicePanel.isOpenPayShowError)
			{
  
				// Uses the fixed cause "35" with the confirm button hidden; ShowTip is started by
				// name, so it can also be stopped by name.
				PayChoicePanel.isOpenPayShowError = false;
				TipsUI.TipsPanel.SetActive(true);
				TipsUI.Btn_TipsSure.SetActive(false);
				gameClass.isshowTip = true;
				gameClass.str_errorCause = "35";
				StartCoroutine("ShowTip");
			}
			
			//弹出支付页面失败
			if(GlobalPanel.isPayiOS)
			{
				GlobalPanel.isPayiOS = false;
				TipsUI.TipsPanel.SetActive(true);
				TipsUI.Label_Tips.text = GlobalPanel.str_PayiOSError;
				TipsUI.Btn_TipsSure.SetActive(true);
				// Unlike the other tips, the text comes straight from str_PayiOSError, and
				// isPayError is raised for code elsewhere to read.
				GlobalPanel.isPayError = true;
				
			}
			
			//游戏内支付结果信息提示
			if(GlobalPanel.isShowPayTip)
			{
				// Each pair of result codes maps to one tip cause, for example "6001" or "1003"
				// gives "33", and any code not listed gives "32"; only the first pair also calls
				// PluginsSDK.Pay with the stored money and score amounts.
				if(GlobalClass.PayInfo.str_Pay_errorCause == "9000" || GlobalClass.PayInfo.str_Pay_errorCause == "1001")
				{
					gameClass.str_errorCause = "30";
					PluginsSDK.Pay(GlobalClass.PayInfo.double_PayMoney,GlobalClass.PayInfo.double_PayScore);
				}
				else if(GlobalClass.PayInfo.str_Pay_errorCause == "8000" || GlobalClass.PayInfo.str_Pay_errorCause == "1004")
				{
					gameClass.str_errorCause = "31";
					
				}
					
				else if(GlobalClass.PayInfo.str_Pay_errorCause == "4000" || GlobalClass.PayInfo.str_Pay_errorCause == "1002")
				{
					gameClass.str_errorCause = "32";
				}
				else if(GlobalClass.PayInfo.str_Pay_errorCause == "6001" || GlobalClass.PayInfo.str_Pay_errorCause == "1003")
				{
					gameClass.str_errorCause = "33";
				}
				else if(GlobalClass.PayInfo.str_Pay_errorCause == "6002")
				{
					gameClass.str_errorCause = "34";
				}
				else
				{
					gameClass.str_errorCause = "32";
				}
				
				debug.Log("GlobalClass.PayInfo.str_Pay_errorCause:"+GlobalClass.PayInfo.str_Pay_errorCause+"____str_errorCause:"+gameClass.str_errorCause);
				
				TipsUI.TipsPanel.SetActive(true);
				
				TipsUI.Btn_TipsSure.SetActive(true);
				
				//游戏内支付结果信息提示
				gameClass.isshowTip = true;
				StartCoroutine("ShowTip");
				// The flag is cleared only after the tip is started, so this block runs once per
				// payment result.
				GlobalPanel.isShowPayTip = false;
			}
			
			//更新游戏界面点数
			if(gameClass.isupdateScore)
			{
				// During replay the label is refreshed only when needUpdate was set; isupdateScore
				// is cleared either way, so a skipped refresh is not retried.
				if(!gameClass.isPlayVedio || needUpdate)
				{
					UpdateLastScore();
					needUpdate = false;
				}
				
				gameClass.isupdateScore = false;
			}
			
			if(gameClass.isenoughfunds)
			{
				// Calls the Lua-side ChangeTips function of Panel_Hall_Ctrl, then marks the task
				// tip panel and re-enables the confirm button.
				LuaFramework.Util.CallMethod("Panel_Hall_Ctrl", "ChangeTips");
				gameClass.isShowTaskTipPanel = true;
				gameClass.isenoughfunds = false;
				
				EnableBtn_MakeSure();
			}
			
			//弹出任务大厅
			if(GlobalClass.TaskClass.isUpdateTaskInfo)
			{
				//领取点数任务信息
				if(GlobalClass.TaskClass.str_TaskType == "0")
				{
					// Only the two language values compared here set text; with any other
					// LanguageType these labels keep their previous content.
					if(GlobalClass.TaskClass.str_ReceiveTimes != "0")
					{
						if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							TaskUI.Label_ReceiveTimes.text = "今天还剩余 " + GlobalClass.TaskClass.str_ReceiveTimes + " 次免费领取点数机会";
						}
						else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							TaskUI.Label_ReceiveTimes.text = "今天還剩余 " + GlobalClass.TaskClass.str_ReceiveTimes + " 次免費領取點數機會";
						}
					}
					else if(GlobalClass.TaskClass.str_ReceiveTimes == "0")
					{
						if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							TaskUI.Label_ReceiveTimes.text = "今天免费领取次数已达上限";
						}
						else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							TaskUI.Label_ReceiveTimes.text = "今天免費領取次數已達上限";
						}
					}
					if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						TaskUI.Label_ReceiveConditions.text = "领取条件：绑定手机后总点数(包括银行点数)\n\r少于"+GlobalClass.TaskClass.str_ReceiveConditions+"并且没有摆擂台";
						TaskUI.Label_ReceiveScore.text = GlobalClass.TaskClass.str_ReceiveScore + "点数";
					}
					else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						TaskUI.Label_ReceiveConditions.text = "領取條件：綁定手機後總點數(包括銀行點數)\n\r少于"+GlobalClass.TaskClass.str_ReceiveConditions+"並且沒有擺擂台";
						TaskUI.Label_ReceiveScore.text = GlobalClass.TaskClass.str_ReceiveScore + "點數";
					}
					
				}
				else if(GlobalClass.TaskClass.str_TaskType == "1")
				{
					// Task messages "0" to "7" map to causes "40" to "47"; any other message falls
					// back to "43".
					switch(GlobalClass.TaskClass.str_TaskMssage)
					{
						case "0":
							gameClass.str_errorCause = "40";
							break;
						case "1":
							gameClass.str_errorCause = "41";
							break;
						case "2":
							gameClass.str_errorCause = "42";
							break;
						case "3":
							gameClass.str_errorCause = "43";
							break;
						case "4":
							gameClass.str_errorCause = "44";
							break;
						case "5":
							gameClass.str_errorCause = "45";
							break;
						case "6":
							gameClass.str_errorCause = "46";
							break;
						case "7":
							gameClass.str_errorCause = "47";
							break;
						default:
							gameClass.str_errorCause = "43";
							break;
					}
					TipsUI.TipsPanel.SetActive(true);
					
					TipsUI.Btn_TipsSure.SetActive(false);
					
					gameClass.isshowTip = true;
					// The shared tip timer is reset to 0 here before ShowTip starts.
					gameClass.f_publicTime = 0;
					StartCoroutine("ShowTip");
					
				}
				// The task panel is shown for type "0", type "1" and any other type value.
				TaskUI.Go_TaskPanel.SetActive(true);
				GlobalClass.TaskClass.isUpdateTaskInfo = false;
			}
			
			//弹出大喇叭
			if(gameClass.isLoudSpeaker && LoudSpeakerList_StrGame.Count > 0 && !GlobalClass.UserInfo.isNewbie)
			{
				if(gameClass.str_LoudSpeaker_type == "3")
				{
					if(!GameUI.Go_Slot_Sprite.activeSelf)
					{
						GameUI.Go_Slot_Sprite.SetActive(true);
					}
				}
				LoudSpeakerList_StrGame[0] = LoudSpeakerList_StrGame[0].Replace('\n','\u0008').Replace(' ','\u0008');
				// The text is wrapped in an NGUI color tag, "[color]" before and "[-]" after.
				GameUI.Label_LoudSpeaker.text = "["+gameClass.str_LoudSpeaker_Color+"]"+LoudSpeakerList_StrGame[0]+"[-]";
				// The template label is cloned and the clone is moved under the loudspeaker panel
				// at scale one; the template itself is not shown in the list.
				GameObject _go_LoudSpeaker = Instantiate(GameUI.Label_LoudSpeaker.gameObject,GameUI.Label_LoudSpeaker.transform.localPosition, Quaternion.identity) as GameObject;
				
				if(gameClass.str_LoudSpeaker_VIPorNO == "1")
				{
					_go_LoudSpeaker.transform.Find("Sprite").gameObject.SetActive(true);
				}
				_go_LoudSpeaker.transform.parent = GameUI.Go_LoudSpeakerPanel.transform;
				
				_go_LoudSpeaker.transform.localScale = Vector3.one;
				LoudSpeakerList_Game.Add(_go_LoudSpeaker);
				// Remove by value drops the first equal string, which is the one just shown at
				// index 0.
				LoudSpeakerList_StrGame.Remove(LoudSpeakerList_StrGame[0]);
				if(!GameUI.Go_Sprite_LoudSpeakerBg.activeSelf)
				{
					GameUI.Go_Sprite_LoudSpeakerBg.SetActive(true);
				}
				
				//大喇叭换行
				if(LoudSpeakerList_Game.Count == 1)
				{
					
					gameClass.f_LoudSpeakerTime = 0;
					StartCoroutine("LoudSpeaker");
				}
				
			}
			
			//旋转转盘前显示领取难关奖励可领次数
			if(gameClass.isShowRecieveRanklistCount)
			{
				gameClass.isShowRecieveRanklistCount = false;
				// Type "0" toggles the receive button from isReceive, type "1" shows a tip, and
				// any other type does nothing after the flag is cleared.
				if(GlobalClass.Ranklist.str_ReceiveType == "0")
				{
					if(GlobalClass.Ranklist.isReceive)
					{
						RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = true;
					}
					else if(!GlobalClass.Ranklist.isReceive)
					{
						RanklistUI.Btn_Receive.GetComponent<UIButton>().isEnabled = false;
					}
				}
				else if(GlobalClass.Ranklist.str_ReceiveType == "1")
				{
					gameClass.isshowTip = true;
					TipsUI.TipsPanel.SetActive(true);
					TipsUI.Btn_TipsSure.SetActive(false);
					StartCoroutine("ShowTip");
				}
			}
			
			//更新道具数量
			if(gameClass.isUpdatePropsAmount)
			{
				gameClass.isUpdatePropsAmount = false;
				UpdatePropsAmount();
			}
			
			//使用道具后的提示信息
			if(gameClass.isShowPropsTips)
			{
				gameClass.isshowTip = true;
				TipsUI.TipsPanel.SetActive(true);
				TipsUI.Btn_TipsSure.SetActive(false);
				StartCoroutine("ShowTip");
				gameClass.isShowPropsTips = false;
			}
			
			//创建关卡
			if(gameClass.isnewRound)
			{
				//录像
				if(!GlobalClass.UserInfo.isNewbie)
				{
					if(!gameClass.isPlayVedio)
					{
						if(GlobalClass.GameClass.str_groupBallanceData != "null")
						{
							debug.Log("str_groupBallanceData:"+GlobalClass.GameClass.str_groupBallanceData);
							// The data is "x,y" pairs joined by ';', for example "3,5;7,2" calls
							// VedioData("3","5") then VedioData("7","2"); each pair needs two
							// comma fields, and the literal "null" skips recording.
							string[] strSingleBallance = GlobalClass.GameClass.str_groupBallanceData.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							int length = strSingleBallance.Length;
							string[][] strSingles = new string[length][];
							string[] strXs = new string[length];
							string[] strYs = new string[length];
							for (int i = 0; i < length; i++)
							{
								strSingles[i] = strSingleBallance[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
								strXs[i] = strSingles[i][0];
								strYs[i] = strSingles[i][1];
								VedioData(strXs[i],strYs[i]);
							}
						}
					}
				}
				
				// turnDesData must be parsed before the level, board and bricks are drawn, because
				// the scheduling check below reads it.
				gameClass.turnDesData = GetTurnDesData(GlobalClass.GameClass.str_turnDesData);
				ShowLevel();
				
				CreateAndShow(GlobalClass.GameClass.str_init,GlobalClass.GameClass.str_suppliment);
								
				ShowBrick();
								
				// Counts groups within this round; the group branch increments it.
				gameClass.int_groupInRound = 0;
				
				//初学者教学
				if(GlobalClass.UserInfo.isNewbie)
				{
					// These waits suspend MyUpdate itself, so no other flag is handled for 3
					// seconds in case 2 and 4 seconds in case 3.
					switch(int_NewBitID)
					{
					case 2:
						yield return new WaitForSeconds(1f);
						GameUI.Bg_NewBie.SetActive(true);
						GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12f,135f,0f);
						GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(-12f,60f,0f);
						if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]拍出[F6FF00]4个[-]        连线\n\r横竖相邻不少于4个时即可获得奖励[-]";
						}
						else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]拍出[F6FF00]4個[-]        連線\n\r橫豎相鄰不少于4個時即可獲得獎勵[-]";
						}
						GameUI.Go_Jewel_NewBie.transform.localPosition = new Vector2(14,16);
						GameUI.Go_Tips_NewBie.SetActive(true);
						GameUI.Go_Jewel_NewBie.SetActive(true);
						GameUI.Go_Drill_NewBie.SetActive(false);
						GameUI.Go_Bricks_NewBie.SetActive(false);
						yield return new WaitForSeconds(2);
						break;
						
					case 3:
						yield return new WaitForSeconds(1f);
						GameUI.Bg_NewBie.SetActive(true);
						GameUI.Go_Arrow_NewBie.SetActive(true);
						GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12f,135f,0f);
						GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(15f,60f,0f);
						GameUI.Go_Drill_NewBie.SetActive(true);
						GameUI.Go_Bricks_NewBie.SetActive(true);
						GameUI.Go_Jewel_NewBie.SetActive(false);
						GameUI.Go_Drill_NewBie.transform.localPosition = new Vector2(-90,2);
						GameUI.Go_Bricks_NewBie.transform.localPosition = new Vector2(86,1);
						// The arrow takes this controller's own x and y rotation with z set to 0,
						// pointing it straight; the second step below uses -90.
						GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
						if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]爆炸消除一个[-]";
						}
						else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]爆炸消除一個[-]";
						}
						yield return new WaitForSeconds(3);
						GameUI.Go_Drill_NewBie.transform.localPosition = new Vector2(-110,2);
						GameUI.Go_Bricks_NewBie.transform.localPosition = new Vector2(1.5f,1);
						GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(194f,175f,0f);
						GameUI.Go_Arrow_NewBie.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, -90);
						if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]    爆完[F6FF00]15个[-]        杀入下一关[-]";
						}
						else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
						{
							GameUI.Label_NewBie.text = "[00FF00]    爆完[F6FF00]15個[-]        殺入下一關[-]";
						}
						break;
						
					case 4:
						break;
						
					case 5:
						break;
						
					case 6:
						break;
						
					case 7:
						break;
					}
				}
				
				// This amounts to turnDesData being non-null or a digger object existing: then the
				// first group is scheduled, otherwise the round ends at once. Levels other than 0
				// to 2 schedule nothing.
				if(gameClass.turnDesData != null || (gameClass.turnDesData == null && gameClass.Go_digger_obj != null))
				{
					if(GlobalClass.GameClass.int_level == 0)
					{
						Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup0);
					}
					else if(GlobalClass.GameClass.int_level == 1)
					{
						Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup1);
					}
					else if(GlobalClass.GameClass.int_level == 2)
					{
						Invoke("NewGroup", PieceSpeed.Speed.StartNewGroup2);
					}
				}
				else
				{
					if(GlobalClass.GameClass.int_level == 0)
					{
						Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance0);
					}
					else if(GlobalClass.GameClass.int_level == 1)
					{
						Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance1);
					}
					else if(GlobalClass.GameClass.int_level == 2)
					{
						Invoke("ShowRoundBallance", PieceSpeed.Speed.StartShowRoundBallance2);
					}
				}
				gameClass.isnewRound = false;
			}
			
			//创建组合
			if(gameClass.isnewGroup)
			{
				// A digger group destroys its digger animation, removes one brick and drops pieces
				// instead of scoring a normal group.
				if(gameClass.Go_digger_obj != null)
				{
					ShowDiggerExplosion();
					Invoke ("DeleteDiggerAni",PieceSpeed.Speed.DeleteDiggerAni);
					if(GlobalClass.GameClass.int_level == 0)
					{
						// The brick count for the current level drops by one but never below 0.
						if(GlobalClass.GameClass.f_brickArray[0] > 0)
						{
							GlobalClass.GameClass.f_brickArray[0]--;
						}
					}
					else if(GlobalClass.GameClass.int_level == 1)
					{
						if(GlobalClass.GameClass.f_brickArray[1] > 0)
						{
							GlobalClass.GameClass.f_brickArray[1]--;
						}
					}
					else if(GlobalClass.GameClass.int_level == 2)
					{
						if(GlobalClass.GameClass.f_brickArray[2] > 0)
						{
							GlobalClass.GameClass.f_brickArray[2]--;
						}
					}
					if (BrickAnim.inst != null)
					{
						// The frame index is 14 minus the bricks left, so a level starting at 15
						// plays frame 0 after its first brick (15 to 14) and frame 14 when none
						// remain.
						BrickAnim.inst.play(GlobalClass.GameClass.int_level, 14 - (int)GlobalClass.GameClass.f_brickArray[GlobalClass.GameClass.int_level]);
					}

					ShowBrick();
					
					if(GlobalClass.UserInfo.isNewbie)
					{
						GameUI.Go_Arrow_NewBie.SetActive(false);
					}
					Invoke ("ShowUpFall",PieceSpeed.Speed.ShowUpFall);
					Invoke ("DiggerFallBallance",PieceSpeed.Speed.DiggerFallBallance);
				}
				else
				{
					ShowGroupExplosion();
					ShowGroupBallance();
					Invoke ("DeleteAnimation",PieceSpeed.Speed.DeleteAnimation);
					// Example: if the current turn holds 3 groups, groups 0, 1 and 2 each schedule
					// NewGroup until int_currentGroup reaches 3, then the pieces fall and
					// FallBallance ends the turn.
					gameClass.int_currentGroup ++;
					gameClass.int_groupInRound ++;
					
					if(gameClass.int_currentGroup < gameClass.turnDesData[gameClass.int_currentTurn].Length)
					{
						Invoke ("NewGroup",PieceSpeed.Speed.NewGroup);
					}
					else
					{
						Invoke ("ShowUpFall",PieceSpeed.Speed.ShowUpFall);
						Invoke ("FallBallance",PieceSpeed.Speed.FallBallance);
					}
				}
				gameClass.isnewGroup = false;
			}
			if(groupBallanceList != null)
			{
				// The stop logic runs only for 1 to 6 entries: stop heights begin at 400 and drop
				// by 80 per stopped object, so six objects rest at 400, 320, 240, 160, 80 and 0.
				if(groupBallanceList.Count >= 1 && groupBallanceList.Count <= 6 && gameClass.isjudgeStop)
				{
					
					float numeric = 400f;
					for(int i =0;i < groupBallanceList.Count;i ++)
					{
						if(groupBallanceList[i].transform.localPosition.y >= numeric)
						{
							groupBallanceList[i].GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
							if(i == groupBallanceList.Count - 1)
							{
								// isjudgeStop is cleared once the last entry has been stopped.
								gameClass.isjudgeStop = false;
							}
							numeric -= 80f;
							
						}
					}
				}
				
				for(int i = 0;i < groupBallanceList.Count;i ++)
				{
					GameObject _go = groupBallanceList[i];
					if(_go.transform.localPosition.y > 230f)
					{
						// An entry above y 230 is destroyed unless it is the only one left and
						// isremoveBallanceObj is not set.
						if(groupBallanceList.Count > 1 || gameClass.isremoveBallanceObj)
						{
							groupBallanceList.Remove(_go);
							Destroy(_go);
							continue;
						}
					}
					if(_go.transform.localPosition.y < 230f)
					{
						if(_go.transform.localPosition.y >= -300)
						{
							// Entries between y -300 and 230 are kept on x -10 with z 0, so they
							// move only vertically.
							_go.transform.localPosition = new Vector3(-10f,_go.transform.localPosition.y,0);
						}
					}
					
				}
			}
			// This 0.1 second wait sets the polling rate and is skipped only by the yields inside
			// the newbie branch.
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	
	
	#region 循环方法
	/// <summary>
	/// Collects pieces whose target row is below their current row, then starts their falls one by
	/// one in ascending target row, with random order among equal rows. Each start adds FallTime0
	/// to f_upFallDelayTime, which ends as the total stagger that FallBallance and
	/// DiggerFallBallance wait for.
	/// </summary>
	void ShowUpFall()
	{
		gameClass.f_upFallDelayTime = 0;
		
		int n = 0;
		int m;
		
		List<GameObject> upPiece = new List<GameObject>();
		// Rows run from 0 to int_grid inclusive, one more than the columns, and piece lookups take
		// the coordinates as strings.
		for (int j = 0; j < GlobalClass.GameClass.int_grid + 1; j++) 
		{		
			for (int i = 0; i < GlobalClass.GameClass.int_grid; i++) 
			{	
				GameObject go_Piece = GetPieceByTargetXY(i + "",j + "");
				if(go_Piece.GetComponent<Piece>() != null)
				{
					Piece p_pieceComp = go_Piece.GetComponent<Piece>();
					if(int.Parse(p_pieceComp.targetY) < int.Parse(p_pieceComp.currentY))
					{
						upPiece.Add(go_Piece);			
					}
				}
				
			}
		}
		for (int i = 0; i < upPiece.Count; i++)
		{
			bool isC = false;
			while(!isC)
			{
				// Picks a random candidate and accepts it only if no unstarted piece has a smaller
				// targetY, so the loop repeats until a lowest pending piece is drawn.
				m = UnityEngine.Random.Range(0,upPiece.Count);
				
				Piece pieceComp = upPiece[m].GetComponent<Piece>();
				n ++;
				bool bool_checkFirst = true;
				foreach(GameObject _go in upPiece)
				{
					Piece _pieceComp1 = _go.GetComponent<Piece>();
					if((int.Parse(_pieceComp1.targetY) < int.Parse(pieceComp.targetY)) && _pieceComp1.supplimentFall == false)
					{
						bool_checkFirst = false;
						break;
					}
				}
				if(pieceComp.supplimentFall == false && bool_checkFirst)
				{
					pieceComp.SendMessage("BeginToFall",gameClass.f_upFallDelayTime);
					pieceComp.supplimentFall = true;
					gameClass.f_upFallDelayTime += PieceSpeed.Speed.FallTime0;
					isC = true;
				}
			}
		}
		// supplimentFall is reset afterwards so the next call starts with every piece pending.
		foreach(GameObject _go in upPiece)
		{
			Piece _pieceComp = _go.GetComponent<Piece>();
			_pieceComp.supplimentFall = false;
		}
		upPiece.Clear();
		upPiece = null;
	}
	
	/// <summary>
	/// Only raises the flag; the group itself is handled on MyUpdate's next tick, so the real delay
	/// is the Invoke time plus up to 0.1 seconds.
	/// </summary>
	void NewGroup()
	{
		gameClass.isnewGroup = true;
	}
	
	/// <summary>
	/// Reads f_upFallDelayTime, which ShowUpFall sets, so it must run after ShowUpFall; the next
	/// group or the round end then waits for all falls plus 0.6 seconds.
	/// </summary>
	void DiggerFallBallance()
	{
		if(GlobalClass.GameClass.str_turnDesData != "null$")
		{
			// digger is 0, so adding it leaves both delays unchanged.
			int digger = 0;
			debug.Log("有宝石消除");
			Invoke ("FallSoundStop",gameClass.f_upFallDelayTime + digger);
			Invoke ("NewGroup",gameClass.f_upFallDelayTime+0.6f + digger);
		}
		else
		{
			Invoke ("FallSoundStop",gameClass.f_upFallDelayTime);
			Invoke ("ShowRoundBallance",gameClass.f_upFallDelayTime + 0.6f);
		}
	}
	

	void InvokeNewBie()
	{

	}
	#endregion
	
	#region 跳出循环方法
	/// <summary>
	/// Ends a turn. Example: with int_turnsThisRound 2, finishing turn index 1 makes
	/// int_currentTurn 2, which is above 1, so the round settles 0.3 seconds after the last fall.
	/// </summary>
	void FallBallance()
	{
		gameClass.int_currentTurn ++;
		gameClass.int_currentGroup = 0;
		if(gameClass.int_currentTurn > gameClass.int_turnsThisRound - 1)
		{
			Invoke("ShowRoundBallance",gameClass.f_upFallDelayTime + 0.3f);
			Invoke ("FallSoundStop",gameClass.f_upFallDelayTime);
		}
		else
		{
			Invoke ("FallSoundStop",gameClass.f_upFallDelayTime);
			Invoke ("NewGroup",gameClass.f_upFallDelayTime + 0.3f);
		}
		
	}
	
	/// <summary>
	/// Destroys every queued animation object and empties aniList so the next group starts with no
	/// leftovers.
	/// </summary>
	void DeleteAnimation()
	{
		if(aniList != null)
		{
			foreach(GameObject _go in aniList)
			{
				Destroy(_go);
			}
			aniList.Clear();
		}
		
		
	}
	void DeleteDiggerAni()
	{
		// Clears aniList without destroying its entries; only the digger object is destroyed.
		Destroy(gameClass.Go_digger_obj);
		aniList.Clear();
	}
	
	/// <summary>
	/// Settles the round: shows the winnings, updates the score and level, enters the bonus stage
	/// or the clearing panel, then the slot reward, auto-play or newbie prompts.
	/// </summary>
	void ShowRoundBallance()
	{
		//是否开启倍速
		if(GlobalClass.UserInfo.useSpeedup == "1")
		{
			// Speed-up ends with the round, so time returns to normal before any panel or next
			// round.
			Time.timeScale = 1;
		}
		gameClass.isMakeSure = false;
		
		// Winnings are today's current score minus the previous one, for example 1500 minus 1200
		// shows 300; a zero difference hides nothing and shows nothing.
		int WinningScore = int.Parse(GlobalClass.UserInfo.str_Game_currentTodayScore) - int.Parse(GlobalClass.UserInfo.str_Game_lastTodayScore);
		if(WinningScore != 0)
		{
			GameUI.Label_WinningScore.gameObject.SetActive(true);
			GameUI.Label_WinningScore.text = WinningScore + "";
			if(!gameClass.isPlayVedio)
			{
				if(gameClass.isOpenWinLoudSpeaker)
				{
					// The win broadcast is one-shot: the loudspeaker flag is raised and the win
					// trigger is cleared.
					gameClass.isLoudSpeaker = true;
					
					gameClass.isOpenWinLoudSpeaker = false;
				}
			}

		}
		

		if(!gameClass.isPlayVedio)
		{
			UpdateCurrentScore();
			// The stage is read from brick counts: stage 2 begins while stage 1 bricks remain and
			// stage 2 is still at 15, and so on; each isSendStartLevel flag lets a stage be
			// reported only once.
			if (gameClass.isSendStartLevel1 == false && GlobalClass.GameClass.f_brickArray[0] != 0 && GlobalClass.GameClass.f_brickArray[1] == 15)
			{
				///发送激活关卡数据1
				PluginsSDK.StartLevel("Level1");
				GameUI.Bg_GameLevel.spriteName = "Game_Level1";
				gameClass.isSendStartLevel1 = true;
			}
			else if (gameClass.isSendStartLevel2 == false && GlobalClass.GameClass.f_brickArray[0] == 0 && GlobalClass.GameClass.f_brickArray[1] != 0 && GlobalClass.GameClass.f_brickArray[2] == 15)
			{
				///发送激活关卡数据2
				PluginsSDK.StartLevel("Level2");
				// Turning the sprite off and on again re-runs its OnEnable handlers before the new
				// sprite name is set.
				GameUI.Bg_GameLevel.gameObject.SetActive(false);
				GameUI.Bg_GameLevel.gameObject.SetActive(true);
				GameUI.Bg_GameLevel.spriteName = "Game_Level2";
				gameClass.isSendStartLevel2 = true;
			}
			else if (gameClass.isSendStartLevel3 == false && GlobalClass.GameClass.f_brickArray[0] == 0 && GlobalClass.GameClass.f_brickArray[1] == 0 && GlobalClass.GameClass.f_brickArray[2] != 0)
			{
				///发送激活关卡数据3
				PluginsSDK.StartLevel("Level3");
				GameUI.Bg_GameLevel.gameObject.SetActive(false);
				GameUI.Bg_GameLevel.gameObject.SetActive(true);
				GameUI.Bg_GameLevel.spriteName = "Game_Level3";
				gameClass.isSendStartLevel3 = true;
			}
			
			
			// Entering the bonus stage always turns auto-play off in both gameClass and
			// GlobalClass before EnterSearch starts.
			if (gameClass.isenterDragon)
			{
				//进入宝石矿轮提示
				GameUI.Go_Sprite_enterLevel.SetActive(true);
				GameUI.Go_Sprite_enterLevel.GetComponent<UISprite>().spriteName = "lztb_17";
				GameUI.Label_WinningScore.gameObject.SetActive(false);
				//以当前分数开始宝石矿山关卡
				
				//宝石矿山关卡开始时关闭自动操作
				if(gameClass.isAutoPay)
				{
					gameClass.isAutoPay = false;
					GlobalClass.GameClass.bsfbIsAutoPlay = false;
				}
				StartCoroutine(EnterSearch());
				gameClass.isenterDragon = false;
			}
			else if (GlobalClass.GameClass.f_brickArray[2] == 0)
			{
				//全部砖块消除充值退出
				if(gameClass.isAutoPay)
				{
					gameClass.isAutoPay = false;
					GlobalClass.GameClass.bsfbIsAutoPlay = false;
				}
				
				JsonEvent.SendJsonMsg(108);
				ClearingUI.Go_ClearingPanel.SetActive(true);
				ClearingUI.Label_TodayScore.text = GlobalClass.UserInfo.str_Game_currentTodayScore;
				ClearingUI.Label_TotalScore.text = GlobalClass.UserInfo.str_Game_currentTotalScore;
			}
		}
		
		if (gameClass.isSlot)
		{
			GameUI.Go_Slot.GetComponent<PlayAudioForEnable>().playOnAwake = true;
			GameUI.Go_Slot.SetActive(true);
			
			GameUI.Label_Go_Slot.text = GlobalClass.UserInfo.str_Game_slotScore;
			
			// The slot reward is closed by OnSlotEnd after 20 seconds; while isSlot is set, none
			// of the auto-play or newbie steps below run.
			Invoke("OnSlotEnd", 20f);
		}
		
		if (!gameClass.isSlot)
		{
			//自动开始游戏
			if (gameClass.isAutoPay)
			{
				// Auto-play presses the pay button again after the configured delay, which starts
				// the next round with no user input.
				Invoke("OnPayPress", PieceSpeed.Speed.OnPayPress);
			}
			else if (!GlobalClass.UserInfo.isNewbie)
			{
				//显示游戏讲解
				GameBtnDisPlay();
			}
			//新手消除讲解
			else if (GlobalClass.UserInfo.isNewbie)
			{
				switch(int_NewBitID)
				{
				case 2:
					GameUI.Bg_NewBie.transform.localPosition = new Vector3(-12f,100f,0f);
					if(GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
					{
						GameUI.Label_NewBie.text = "[00FF00]恭喜您赢得[F6FF00]100点数[-]！\n\r请继续游戏![-]";
					}
					else if(GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
					{
						GameUI.Label_NewBie.text = "[00FF00]恭喜您贏得[F6FF00]100點數[-]！\n\r請繼續遊戲![-]";
					}
					GameUI.Go_Arrow_NewBie.transform.localPosition = new Vector3(231f,-100f,0f);
					
					GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
					GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
					GameUI.Go_Jewel_NewBie.SetActive(false);
					GameUI.Go_Tips_NewBie.SetActive(false);
					break;
					
				case 3:
					GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
					GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
					break;
					
				case 4:
					GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
					GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
					break;
					
				case 5:
					GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
					GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
					break;
					
				case 6:
					GameUI.Btn_NewBieSkip.GetComponent<UIButton>().isEnabled = true;
					GameUI.Btn_MakeSure.GetComponent<UIButton>().isEnabled = true;
					break;
					
				case 7:
					// Step 7 hands over to the NewbieOver coroutine instead of enabling the
					// buttons.
					StartCoroutine("NewbieOver");
					break;
				}
			}
		}

		if(gameClass.isPlayVedio)
		{
			// After a replay round the close button is enabled and isShowPlay is cleared.
			GlobalClass.GameClass.isShowPlay = false;
			VedioPanel.vedioPanel.VedioUI.Btn_CloseVedio.GetComponent<UIButton>().isEnabled = true;
		}
	}
	#endregion
}
