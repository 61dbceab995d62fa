/*
 * Every frame, including in edit mode, copies PanelAlpha onto the UIPanel on the same object, so
 * the panel's transparency follows this field.
 */
using UnityEngine;
[AddComponentMenu("NGUI/UI/NGUI Panel Alpha Class")]
[ExecuteInEditMode]
public class UIPanelAlphaClass : MonoBehaviour
{
    private UIPanel uiP;
    public float PanelAlpha = 1f;
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        uiP = this.transform.GetComponent<UIPanel>();
        if(uiP == null)
        {
            debug.LogError(this.transform.name + " 未设置UIPlanel");
            Destroy(this);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Assigns only when the values differ, so an unchanged field leaves the panel alone.
        if(PanelAlpha != uiP.alpha)
        {
            uiP.alpha = PanelAlpha;
        }
    }
}
