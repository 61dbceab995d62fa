/*
 * Holds one window's root object and the panels built under it. OnCreate makes the root, so it
 * must run before Display, Hide or any panel is created, because those all use WinParent.
 * GetUIPanel builds each panel type at most once per window and keeps it in UIPanelBuffer. OnStop
 * tears down every buffered panel and then the root. Closing goes through UIMgr via RemoveWindow,
 * and opening another window goes through StartWindow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Client.UIScript
{
    /// <summary>
    /// 所有窗口的父类 所有的窗口都继承与BaseWindow
    /// 功能:
    /// 1、包含 一个 根节点的UI 挂载 各种逻辑UI节点
    /// 2、负责管理各种逻辑UI
    /// </summary>
    public class UIBaseWindow
    {
        //此窗口的预制体路径
        public string WinUIPath = string.Empty;

        //此窗口的所有panel都挂在_winparent下
        private GameObject _winParent;
        public GameObject WinParent { get { return _winParent; } }

        //this窗口的对象实例创建时调用
        public virtual void OnCreate( string winName )
        {
            // Random.Range with ints excludes the upper bound, so the suffix is an eight-digit
            // number from 10000000 to 99999998. Two windows created with the same name therefore
            // get distinct object names unless the numbers collide.
            _winParent = ResourcesMgr.CreateEmptyGameObject( UIMgr.GetInstance().UiRootWin, winName + "_" + UnityEngine.Random.Range( 10000000, 99999999 ) );
        }

        //启动。Window管理启动时执行
        public virtual void OnResume()
        {
            Display();
        }

        //窗口栈中退出调用
        public virtual void OnStop()
        {
            Destroy();
        }

        //关闭窗口
        public virtual void RemoveWindow()
        {
            UIMgr.GetInstance().DestroyWindow( this );
        }

        public virtual void OnHide()
        {
            Hide();
        }

        internal void Display()
        {
            _winParent.SetActive( true );
        }

        internal void Hide()
        {
            _winParent.SetActive( false );
        }

        /*******************************窗口中UIpanel代码********************************/
        //此窗口下的逻辑操作的入口UI界面
        public List<UIPanel> UIPanelBuffer = new List<UIPanel>();

        /// <summary>
        /// Matches on the simple type name, so an existing panel is returned as it is and path only
        /// matters on first creation. T needs a public constructor taking (UIBaseWindow, string),
        /// or Activator.CreateInstance throws.
        /// </summary>
        public T GetUIPanel<T>( string path = "" ) where T : UIPanel
        {
            foreach ( var panel in UIPanelBuffer )
            {
                if ( panel.GetType().Name == typeof( T ).Name )
                {
                    return ( T )panel;
                }
            }
            T newUIPanel = ( T )Activator.CreateInstance( typeof( T ), new object[] { this, path } );         
            UIPanelBuffer.Add( newUIPanel );
            return newUIPanel;
        }

        public bool ContainUIPanel<T>() where T : UIPanel
        {
            foreach ( var panel in UIPanelBuffer )
            {
                if ( panel.GetType().Name == typeof( T ).Name )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for this exact instance, unlike ContainUIPanel&lt;T&gt;, which compares type
        /// names.
        /// </summary>
        public bool ContainerUIPanel( UIPanel uiPanel )
        {
            return UIPanelBuffer.Contains( uiPanel );
        }

        /***************************************************************************************/
        //启动另外一个窗体
        public UIBaseWindow StartWindow<T>() where T : UIBaseWindow,new()
        {
            return UIMgr.GetInstance().StartWindow( new Intent( typeof( T ) ) );
        }
        //销毁窗口
        //此方法是被UIMgr调用  this窗口调用removewindw时
        private void Destroy()
        {
            // Panels are destroyed before the root so each can drop its listeners.
            // DestroyImmediate removes the root at once rather than at frame end, before unused
            // assets are unloaded.
            for ( int i = 0; i < UIPanelBuffer.Count; i++ )
            {
                UIPanelBuffer[i].Destroy();
            }
            UIPanelBuffer.Clear();
            GameObject.DestroyImmediate( _winParent );
            Resources.UnloadUnusedAssets();//关闭窗口释放资源

        }

        public void RemovePanel( UIPanel uiPanel )
        {
            // A panel that is not in the buffer is only logged, not destroyed.
            if ( ContainerUIPanel( uiPanel ) )
            {
                uiPanel.Destroy();
                UIPanelBuffer.Remove( uiPanel );
            }
            else
            {
                Debug.Log( uiPanel.GetType().Name + "is not find in uiPanelBuffer,please check!" );
            }
        }
    }
}
