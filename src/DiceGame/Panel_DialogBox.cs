/*
 * Shows a modal tip with a title, message and zero, one or two buttons, and runs stored callbacks
 * when a button is clicked or a timed close fires. SetTipsPanel shows the panel, sets captions,
 * stores the callbacks and argument in fields, and can start a timer that calls ClosePanel. The
 * click handlers and ClosePanel later read those fields. Show, Hide and Destroy each cancel timers
 * under the "ClosePanel" key, so an earlier timed close cannot shut a later dialog.
 */
using UnityEngine;


namespace DiceGame
{
    using Client.UIScript;
	//信息提示透明预制物体
	public class Panel_DialogBox : UIPanel
	{
		private ArgCallback mArgCallback;
		private Callback mLeftCallBack;
		private Callback mCenterCallBack;

		private object mArg;
		private string Lb_Tips;
		public Panel_DialogBox(UIBaseWindow window, string path = "")
			: base(window, path)
		{
			// uiInfo is a field initializer, so it already exists when this runs and can be filled
			// from the child objects.
			View.AssignAssetsInChildren(uiInfo);
			//挂载监听
			View.SetOnClickListener(btn =>
			{
				switch (btn.name)
				{
					case Button.Btn_OK:
						OnBtn_TipsSureClick();
						break;
					case Button.Btn_Cancle:
						OnBtn_TipsCancelClick();
						break;
					case Button.Btn_Yes:
						OnBtn_YesClick();
						break;
					case Button.Btn_Close:
						Hide();
						break;
				}
			});

			// The close button starts hidden, so the Btn_Close case above only matters if
			// something activates it again.
			Transform Btnclose = View.transform.FindChild("Btn/Btn_Close");
			if (Btnclose != null)
			{
				Btnclose.gameObject.SetActive(false);
			}
			// The panel stays invisible until SetTipsPanel calls Show.
			Hide();
			//多语言支持
			LanguageMgr.GetInstance().SetLabelValueInPanel(View.transform);
		}
		
		public override void Show()
		{
			base.Show();
			SetPanelDepth();
			if (Singleton<TimerMgr>.HaveInstance())
			{
				Singleton<TimerMgr>.Instance.CancelAll("ClosePanel");
			}
		}

		public override void Hide()
		{
			base.Hide();
			if (Singleton<TimerMgr>.HaveInstance())
			{
				Singleton<TimerMgr>.Instance.CancelAll("ClosePanel");
			}
		}

		public override void Destroy()
		{
			base.Destroy();
			if (Singleton<TimerMgr>.HaveInstance())
			{
				Singleton<TimerMgr>.Instance.CancelAll("ClosePanel");
			}
		}

		/// <summary>
		/// Right button: the panel hides first, then mArgCallback gets the stored mArg.
		/// </summary>
		private void OnBtn_TipsSureClick()
		{
			Hide();
			if (mArgCallback != null)
			{
				mArgCallback(mArg);
			}
		}
		
		private void OnBtn_TipsCancelClick()
		{
			Hide();
			if (mLeftCallBack != null)
			{
				mLeftCallBack();
			}
		}
		/// <summary>
		/// Middle button: mArgCallback wins, and mCenterCallBack runs only when no argument
		/// callback was given.
		/// </summary>
		private void OnBtn_YesClick()
		{
			Hide();
			if (mArgCallback != null)
			{
				mArgCallback(mArg);
			}
			else if (mCenterCallBack != null)
			{
				mCenterCallBack();
			}
		}

		/// <summary>
		/// 信息提示弹窗
		/// </summary>
		/// <param name="labelTitle">标题</param>
		/// <param name="labelContent">内容</param>
		/// <param name="durationTime">持续时间</param>
		/// <param name="ButtonState">0:不显示按钮,1:一个按钮,2:两个按钮</param>
		/// <param name="ArgCallback">右边和中间按钮回调函数</param>
		/// <param name="arg">右边和中间按钮回调函数参数</param>
		/// <param name="cancleBtn">左边按钮的文字</param>
		/// <param name="okBtn">右边按钮的文字</param>
		/// <param name="yesBtn">中间按钮的文字</param>
		/// <param name="leftBtnCallBack">左边按钮点击的回调</param>
		/// <param name="centerBtnCallBack">中间按钮点击的回调</param>
		public void SetTipsPanel(string labelTitle = null, string labelContent = null, int durationTime = 2, int ButtonState = 0, ArgCallback ArgCallback = null, object arg = null, string cancleBtn = null, string okBtn = null, string yesBtn = null, Callback leftBtnCallBack = null, Callback centerBtnCallBack = null)
		{
			Show();
			// Captions are rewritten only for these two language types. For any other language the
			// labels keep their earlier text, such as the text set by LanguageMgr in the
			// constructor.
			if (GlobalClass.GameInfoForConfig.LanguageType == "简体中文")
			{
				uiInfo.Btn_Cancle.transform.FindChild("Label_3").GetComponent<UILabel>().text = string.IsNullOrEmpty(cancleBtn) ? "取消" : cancleBtn;
				uiInfo.Btn_OK.transform.FindChild("Label_2").GetComponent<UILabel>().text = string.IsNullOrEmpty(okBtn) ? "确定" : okBtn;
				uiInfo.Btn_Yes.transform.FindChild("Label_1").GetComponent<UILabel>().text = string.IsNullOrEmpty(yesBtn) ? "确定" : yesBtn;
			}
			else if (GlobalClass.GameInfoForConfig.LanguageType == "繁体中文")
			{
				uiInfo.Btn_Cancle.transform.FindChild("Label_3").GetComponent<UILabel>().text = string.IsNullOrEmpty(cancleBtn) ? "取消" : cancleBtn;
				uiInfo.Btn_OK.transform.FindChild("Label_2").GetComponent<UILabel>().text = string.IsNullOrEmpty(okBtn) ? "確定" : okBtn;
				uiInfo.Btn_Yes.transform.FindChild("Label_1").GetComponent<UILabel>().text = string.IsNullOrEmpty(yesBtn) ? "確定" : yesBtn;
			}
			// Every call overwrites all stored callbacks, even with null, so a callback from an
			// earlier dialog does not fire on this one.
			mArgCallback = ArgCallback;
			mArg = arg;
			mLeftCallBack = leftBtnCallBack;
			mCenterCallBack = centerBtnCallBack;

			// For example, ButtonState 2 shows OK and Cancel and hides Yes. Any value other than 1
			// or 2 hides all buttons, like 0.
			switch (ButtonState)
			{
				case 0:
					uiInfo.Btn_OK.SetActive(false);
					uiInfo.Btn_Cancle.SetActive(false);
					uiInfo.Btn_Yes.SetActive(false);

					break;
				case 1:
					uiInfo.Btn_Yes.SetActive(true);
					uiInfo.Btn_OK.SetActive(false);
					uiInfo.Btn_Cancle.SetActive(false);
					break;
				case 2:
					uiInfo.Btn_OK.SetActive(true);
					uiInfo.Btn_Cancle.SetActive(true);
					uiInfo.Btn_Yes.SetActive(false);
					break;
				default:
					uiInfo.Btn_OK.SetActive(false);
					uiInfo.Btn_Cancle.SetActive(false);
					uiInfo.Btn_Yes.SetActive(false);
					break;
			}

			// A null title or content keeps the text from the previous call, so pass an empty
			// string to clear it.
			if (labelTitle != null)
			{
				uiInfo.Label_Title.text = labelTitle;
			}
			if (labelContent != null)
			{
				uiInfo.Label_Content.text = labelContent;
			}
			// durationTime defaults to 2, so a dialog closes on a timer unless 0 or less is
			// passed.
			if (durationTime > 0)
			{
				Singleton<TimerMgr>.Instance.CancelAll("ClosePanel");
				Singleton<TimerMgr>.Instance.AddTimer(durationTime, ClosePanel);
			}
		}

		/// <summary>
		/// A timed close acts like the right button: it hides the panel and runs mArgCallback,
		/// never the left or middle callback.
		/// </summary>
		public void ClosePanel()
		{
			Hide();
			if (mArgCallback != null)
			{
				mArgCallback(mArg);
			}
		}
		#region UI参数
		//按钮个数,同SetTipsPanel的ButtonState
		public enum NumBtn
		{
			/// <summary>
			/// The values None, OK and OK_Cancel are 0, 1 and 2, matching ButtonState, but
			/// SetTipsPanel takes a plain int.
			/// </summary>
			None,
			OK,
			OK_Cancel,
		}

		private struct Button
		{
			/// <summary>
			/// These names are compared with the clicked object's name in the constructor's
			/// listener.
			/// </summary>
			public const string Btn_Cancle = "Btn_Cancle";//左边取消按钮
			public const string Btn_Yes = "Btn_Yes";//中间按钮
			public const string Btn_OK = "Btn_OK";//右边按钮
			public const string Btn_Close = "Btn_Close";//关闭按钮
		}

		//UI变量
		public class UIInfo
		{
			public UIItem Label_Title;
			public UIItem Label_Content;

			public GameObject Btn_Cancle;
			public GameObject Btn_Yes;
			public GameObject Btn_OK;
		}
		//UI变量
		private UIInfo uiInfo = new UIInfo();
		#endregion
	}
}
