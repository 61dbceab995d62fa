/*
 * Builds one loading overlay from a Resources prefab under the "UI Root" object on first request
 * and caches it statically; callers then show it with a message (optionally auto-hiding after some
 * seconds), hide it, or set its panel depth.
 */
using UnityEngine;

public class LodingPanel : MonoBehaviour {

    public static LodingPanel lodingPanel;

    UILabel Label_Tips;
    public static LodingPanel GetInstance()
    {
        // Unity reports a destroyed object as null, so a destroyed overlay is rebuilt on the next
        // call.
        if(lodingPanel == null)
        {
            GameObject UiRoot = GameObject.Find("UI Root");
            GameObject LodingPanelPrefab = (GameObject)Resources.Load("GlobalPanelPrefabs/LodingPanel");
            GameObject LodingPanelClone = (GameObject)Instantiate(LodingPanelPrefab, new Vector3(0, 0, -2), Quaternion.identity);
            LodingPanelClone.transform.localScale = UiRoot.transform.localScale;
            LodingPanelClone.transform.parent = UiRoot.transform;
            lodingPanel = LodingPanelClone.GetComponent<LodingPanel>();
        }
        return lodingPanel;
    }
    void Awake()
    {
        Label_Tips = this.transform.Find("Label_Tips").GetComponent<UILabel>();
    }
    public void ShowLoding(string LodingMsg = "加载中...", int ShowTime = 0)
    {
        // Awake never runs on an object that was never active, so the label may still be unset
        // here.
        if (Label_Tips == null)
        {
            Label_Tips = this.transform.Find("Label_Tips").GetComponent<UILabel>();
        }
        Label_Tips.text = LodingMsg;
        this.gameObject.SetActive(true);
        // ShowTime is in seconds; zero or less keeps the overlay up until HideLoding is called.
        if(ShowTime > 0)
        {
            this.Invoke("HideLoding", ShowTime);
        }
        
    }
    public void HideLoding()
    {
        this.gameObject.SetActive(false);
    }
    public void SetDepth(int depth)
    {
        this.GetComponent<UIPanel>().depth = depth;
    }
}
