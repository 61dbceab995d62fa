/*
 * Loads a panel's prefab as a child of its window's root, gives it a UI depth through UIMgr's
 * layer counter and registers its event listeners, all from the constructor. Subclasses override
 * RegisterListen and RemoveListen as a pair, and Destroy calls RemoveListen before destroying the
 * view. RemovePanel hands the panel back to its window, which destroys it and drops it from the
 * window's buffer.
 */
using UnityEngine;
using Client.GameWorld;

namespace Client.UIScript
{
	public abstract class UIPanel:IView, IEventListener
	{
        private UIBaseWindow _window;
        private int depth;

        public UIPanel(UIBaseWindow window, string path = "")
		{
            _window = window;
            if ( string.IsNullOrEmpty( path ) )
            {
                UIPath = window.WinUIPath;
                // The prefab is found at the folder plus the concrete class name. UIPath is
                // recorded only on this branch and stays null when an explicit path is given.
                View = window.WinParent.CreateLocalChildLoad(UIPath + this.GetType().Name,new Vector3(0,0,0));
            }
            else
            {
                View = window.WinParent.CreateLocalChildLoad( path + this.GetType().Name, new Vector3( 0, 0, 0 ) );
            }
            SetPanelDepth();
            // Start runs RegisterListen from the base constructor, so an override runs before the
            // subclass's own constructor body.
            Start();
		}

        public enum TipPanelMode
        {
            Default,
            OnlyOne,
        }

        public enum TipPanelType
        {
            None,
            Tips,
        }

        /// <summary>
        /// The panel's object, loaded from its prefab.
        /// </summary>
        public GameObject View { get; set; }

        /// <summary>
        /// The folder the panel's prefab was loaded from.
        /// </summary>
        public string UIPath { get; set; }

        public bool IsShow
        {
            // activeSelf ignores parents, so a panel still reads as shown here while its window's
            // root is hidden.
            get { return View != null && View.activeSelf; }
        }

        /// <summary>
        /// Called once the view is loaded: the panel starts listening for its events.
        /// </summary>
        protected void Start()
        {
            RegisterListen();
        }

        public virtual void Show()
        {
            View.SetActive(true);
        }

        public virtual void Hide()
        {
            View.SetActive(false);
        }

        /// <summary>
        /// Stops listening and destroys the view; the window calls it when the panel goes.
        /// </summary>
        public virtual void Destroy()
        {
            RemoveListen();
            GameObject.Destroy(View);
        }

        protected virtual void RegisterListen()
        {
        }

        protected virtual void RemoveListen()
        {
        }

        public virtual bool HandleEvent(string eventName, object eventData1 = null, object eventData2 = null, object eventData3 = null)
        {
            return false;
        }

        public virtual void OnMessage(IMessage message)
        {
        }

		public UIBaseWindow Window{get{return _window;}}

        public int Depth 
        { 
            get { return depth; }
            set 
            {
                // With no view, the value is dropped and Depth keeps its old value.
                if (View != null)
                {
                    depth = value;
                    // global:: selects the top-level UIPanel component rather than this class of
                    // the same name.
                    global::UIPanel t = View.GetComponent<global::UIPanel>();
                    if ( t != null )
                    {
                        t.depth = depth;
                    }
                }
            }
        }

        protected void SetPanelDepth()
        {
            // A new panel starts at depth 0. If the counter is higher, the counter is advanced and
            // taken as the depth; otherwise the counter is set to this depth. For example, a
            // counter of 0 and a depth of 0 leave both at 0 without touching the component.
            if ( Depth < UIMgr.GetInstance().CurrentLayerNum )
            {
                UIMgr.GetInstance().UpDateCurrentLayerNum();
                Depth = UIMgr.GetInstance().CurrentLayerNum;
            }
            else
            {
                UIMgr.GetInstance().CurrentLayerNum = Depth;
            }
        }

        public virtual void RemovePanel()
        {
            if ( Window != null )
            {
                Window.RemovePanel( this );
            }
            // Clearing the window makes a second call do nothing.
            _window = null;

        }

        protected virtual void SetChildPanelDepth(GameObject childPanelObject, int num)
        {
            global::UIPanel t = childPanelObject.GetComponent<global::UIPanel>();
            if (t != null)
            {
                // With Depth 7 and num 2, the child gets 9 and the counter becomes 9; a child
                // without the component changes nothing.
                t.depth = Depth + num;
                UIMgr.GetInstance().CurrentLayerNum = Depth + num;
            }
        }
	}
	
}
