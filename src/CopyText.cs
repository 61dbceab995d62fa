/*
 * A test scene helper that finds two buttons, a label and an input by object name. Clicking the
 * first button sends the input's text to the plugin copy-text event, and the second button only
 * logs.
 */
using UnityEngine;

public class CopyText : MonoBehaviour {
    public GameObject Button1;
    public GameObject Button2;
    public UILabel Label;
    public UIInput input;
    public string Str;
 
	// Use this for initialization
	void Start ()
	{
	    Button1 = GameObject.Find("Button1");
        Button2 = GameObject.Find("Button2");
        Label = GameObject.Find("Label").GetComponent<UILabel>();
	    input = GameObject.Find("input").GetComponent<UIInput>();
        // Assigning onClick replaces any handler already set on the listener.
        UIEventListener.Get(Button1).onClick = OnButton1Click;
        UIEventListener.Get(Button2).onClick = OnButton2Click;
	    // ln(10000) is about 9.21, so y is about 10000 × 9.21 / 1010 ≈ 91.2; both values are only
	    // logged.
	    float x = Mathf.Log(10000);
	    float y = 10000*x/1010f;
	    debug.Log(x+"__________"+y);
    }

    private void OnButton2Click(GameObject go)
    {
        debug.Log("######OnButton2Click");
    }

    private void OnButton1Click(GameObject go)
    {
        debug.Log("######COPYTEXT");
        PluginsSDK.ExecutePluginsEvent(PluginsSDK.PluginsEvent.COPYTEXT,input.value);
    }

    public void PastString(string str)
    {
      debug.Log("PastString__"+Str);
    }
}
