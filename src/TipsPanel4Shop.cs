// TipsPanel4Shop: the "not enough props" notice under GlobalPanel; Sure opens the props shop.
using UnityEngine;

public class TipsPanel4Shop : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until the panel has woken once.
    /// </summary>
    public static TipsPanel4Shop inst;

    void Awake()
    {
        inst = this;
        UIEventListener.Get(transform.Find("Btn_Sure").gameObject).onClick = delegate (GameObject go)
        {
            changeToShow(false);
            // The notice hides before the Lua props shop controller is started with argument 1.
            LuaFramework.Util.CallMethod("Panel_PropShop_Ctrl", "Awake", 1);
        };
        UIEventListener.Get(transform.Find("Btn_Cancel").gameObject).onClick = delegate (GameObject go) { changeToShow(false); };
        // Starts hidden; changeToShow(true) brings it up.
        gameObject.SetActive(false);
    }

    public void changeToShow(bool show)
    {
        gameObject.SetActive(show);
    }
}
