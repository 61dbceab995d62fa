/*
 * Shows a countdown with a number and a radial fill. WaitForTime shows the panel, positions it,
 * stores the count and callback, and registers TimerCallBack with TimerMgr, which updates the
 * display on each tick. Every show path cancels pending TimerCallBack timers before a new one is
 * added, and Hide and Destroy cancel them as well.
 */
using UnityEngine;

namespace DiceGame
{
    using Client.UIScript;
    public class Panel_TimeTips : UIPanel
    {
        public class UIInfo
        {
            public GameObject Anchor;
            public GameObject Pos;
            public UIItem Ratio;
            public UIItem Label;
            public GameObject Label_Title;
        }
        private UIInfo uiInfo = new UIInfo();
        private Callback mTimeFinishCallback;
        /// <summary>
        /// Total seconds of the current countdown; mInterval counts ticks starting at 1.
        /// </summary>
        private int mCount = 60;
        private float mInterval = 1;
        
        public Panel_TimeTips(UIBaseWindow window, string path = "")
            : base(window, path)
        {
            View.AssignAssetsInChildren(uiInfo);

            Hide();
        }

        public override void Show()
        {
            // The untitled Show hides any title left over from a titled call.
            if (uiInfo.Label_Title.activeSelf)
            {
                uiInfo.Label_Title.SetActive(false);
            }

            base.Show();

            if (Singleton<TimerMgr>.HaveInstance())
            {
                Singleton<TimerMgr>.Instance.CancelAll("TimerCallBack");
            }
        }

        public void Show(string title)
        {
            // The title is written only while the label is inactive, so a second titled call while
            // shown keeps the first title.
            if (!uiInfo.Label_Title.activeSelf)
            {
                uiInfo.Label_Title.GetComponent<UILabel>().text = title;
                uiInfo.Label_Title.SetActive(true);
            }
            base.Show();

            if (Singleton<TimerMgr>.HaveInstance())
            {
                Singleton<TimerMgr>.Instance.CancelAll("TimerCallBack");
            }
        }

        public override void Hide()
        {
            base.Hide();
            uiInfo.Label_Title.SetActive(false);

            Singleton<TimerMgr>.Instance.CancelAll("TimerCallBack");
        }

        public override void Destroy()
        {
            base.Destroy();
            if (Singleton<TimerMgr>.HaveInstance())
            {
                Singleton<TimerMgr>.Instance.CancelAll("TimerCallBack");
            }
        }

        public void WaitForTime(int timeLength = 60, Callback finishedCallback = null,int posX = 0,int posY = 0,string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                Show();
            }
            else
            {
                Show(title);
            }
            uiInfo.Anchor.transform.localPosition = new Vector3(posX, posY, 0);

            mCount = timeLength;
            mInterval = 1;
            mTimeFinishCallback = finishedCallback;

            SetLabelAndRodio(timeLength.ToString(), 1f);
            // Registered after Show, so the cancel inside Show does not remove this new timer.
            Singleton<TimerMgr>.Instance.AddTimer(1, TimerCallBack, timeLength, 1);
        }

        /// <summary>
        /// Each tick shows mCount minus mInterval. With mCount 60, the first tick shows 59 with a
        /// fill of 1 - 1/60, about 0.983. Tick 60 reaches 0, runs the callback and hides the panel,
        /// and the label and fill are still set to 0 afterwards.
        /// </summary>
        private void TimerCallBack()
        {
            float ratio = mInterval / mCount;

            int time = mCount - (int)mInterval;

            if (time == 0)
            {
                if (mTimeFinishCallback != null)
                {
                    mTimeFinishCallback();
                }
                Hide();
            }

            SetLabelAndRodio(time.ToString(), 1 - ratio);

            // Each of the last three seconds plays the position tween.
            if (time == 3 || time == 2 || time == 1)
            {
                RunAnimation();
            }

            mInterval++;   
        }

        private void SetLabelAndRodio(string label, float fillAmount)
        {
            uiInfo.Label.text = label;
            uiInfo.Ratio.sprite.fillAmount = fillAmount;
        }

        private void RunAnimation()
        {
            TweenPosition tween = uiInfo.Pos.GetComponent<TweenPosition>();
            tween.PlayForward();
            tween.AddOnFinished(RunAnimationFinished);
        }

        /// <summary>
        /// Rewinds the tween so the next PlayForward starts from the beginning.
        /// </summary>
        private void RunAnimationFinished()
        {
            TweenPosition tween = uiInfo.Pos.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
        }
    }
}
