/*
 * Shows a one-time card after a quick registration and lets the player save it as an image. Two
 * camera components also fit an orthographic camera to the screen's aspect ratio. quickRegister
 * fills its labels from RegisterPanel.RegisterUI only when newAcount is set, captures the forSave
 * card area into a PNG, and clears newAcount on close so a later Awake hides the panel.
 * MainCameraScale and MainCameraScale2 each store Screen.width / Screen.height in
 * GlobalClass.GameClass.f_screenScale during Awake and read it in Start to pick a camera size and
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static UIElement_Phone;
using GameUtility;

using static GlobalClass;
using System.IO;

public class quickRegister : MonoBehaviour
{
    /// <summary>
    /// Card holding the account and password text plus min and max corner markers; it is shown only
    /// while a capture runs.
    /// </summary>
    public UISprite forSave;
    GameObject buttonOK;
    GameObject Btn_savePic;

    void Awake()
    {
        // Labels and buttons are set up only for a new account; otherwise the object is simply
        // deactivated below.
        if (RegisterPanel.RegisterUI.newAcount == true)
           {
            GameUtility.UItool.FindDeepChild<UILabel>(gameObject, "Label_Username").text = "账号：" + RegisterPanel.RegisterUI.strAccount;
            // A null account or password is shown as empty text.
            GameUtility.UItool.FindDeepChild<UILabel>(forSave.gameObject, "Label_1").text = "你快速注册的注册信息为\n\n账号：\n" + (RegisterPanel.RegisterUI.strAccount == null ? string.Empty : RegisterPanel.RegisterUI.strAccount) + "\n密码：\n" + (RegisterPanel.RegisterUI.LoginPassword == null ? string.Empty : RegisterPanel.RegisterUI.LoginPassword);

            buttonOK = GameUtility.UItool.FindDeepChild(gameObject, "Btn_TipsSure").gameObject;
        Btn_savePic = GameUtility.UItool.FindDeepChild(gameObject, "Btn_savePic").gameObject;
        UIEventListener.Get(buttonOK).onClick = OnBtn_OKClick;
        UIEventListener.Get(Btn_savePic).onClick = OnBtn_savePicClick;
        }
        gameObject.SetActive(RegisterPanel.RegisterUI.newAcount);
        forSave.gameObject.SetActive(false);
        
    }
   
    void OnBtn_savePicClick(GameObject go)
    {
        Transform min = GameUtility.UItool.FindDeepChild(forSave.gameObject, "min");
        Transform max = GameUtility.UItool.FindDeepChild(forSave.gameObject, "max");
        // Both corners are projected through the first camera in Camera.allCameras, e.g. min
        // (100,200) and max (500,600) give a rect at 100,200 of size 400x400. Max must lie above
        // and to the right of min, or the size is negative.
        Vector2 Minp = Camera.allCameras[0].WorldToScreenPoint(min.position);
        Vector2 Maxp = Camera.allCameras[0].WorldToScreenPoint(max.position);
        StartCoroutine(CaptureScreenshot(new Rect(Minp.x, Minp.y, Maxp.x - Minp.x, Maxp.y - Minp.y)));
    }
    void OnBtn_OKClick(GameObject go)
    {
        closePic();
    }
    IEnumerator CaptureScreenshot(Rect rect)
    {
        // The card is shown just for the capture.
        forSave.gameObject.SetActive(true);
        // Waits for the end of the frame so the newly shown card is drawn before its pixels are read.
        yield return new WaitForEndOfFrame();
        //create a texture in RGB24 format the size of the screen
        //指定大小截图
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        //read the pixels in the Rect starting at 0,0 and apply them to the texture
        //读取屏幕像素信息并存储为纹理数据，
        screenShot.ReadPixels(rect, 0, 0);
        //apply中的参数controls whether mipmaps should be recalculated
        screenShot.Apply();

        // 编码为PNG并保存
        byte[] bytes = screenShot.EncodeToPNG();
        // WriteAllBytes replaces any earlier RegPic.png in Application.persistentDataPath.
        string filename = Application.persistentDataPath + "/RegPic.png";
        System.IO.File.WriteAllBytes(filename, bytes);

        //打印截图路径
        debug.Log(string.Format("截屏了一张图片: {0}", filename));
        forSave.gameObject.SetActive(false);
        // After saving, the card and the whole panel close, as pressing OK does.
        closePic();
    }
    public void closePic()
    {
        gameObject.SetActive(false);
        // Clearing newAcount makes a later Awake of this component deactivate it without binding
        // anything.
        RegisterPanel.RegisterUI.newAcount = false;
    }
}

/******************   用以向后兼容  ********************

写此类的意图，是为了给UGUI一个屏幕比例  作为背景的缩放依据*/
public class MainCameraScale2 : MonoBehaviour
{
    void Awake()
    {
        // Width over height, e.g. 1920x1080 gives about 1.78.
        GlobalClass.GameClass.f_screenScale = (float)Screen.width / (float)Screen.height;
    }
    void Start()
    {
        // Bands are tested in order: above 1.7 and (1.61, 1.7) share size 3.2, (1.59, 1.61) gives
        // 3.29, (1.4, 1.6) gives 3.5 and below 1.4 gives 4. E.g. 1280x800 (1.6) reaches the third
        // band first and gets 3.29. A ratio equal to 1.61f or 1.4f matches no band and keeps the
        // scene's camera settings.
        if (GlobalClass.GameClass.f_screenScale > 1.7)
        {
            this.GetComponent<Camera>().orthographicSize = 3.2f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.82f, -0.06f, -10);
        }

        else if (GlobalClass.GameClass.f_screenScale > 1.61f && GlobalClass.GameClass.f_screenScale < 1.7f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.2f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.82f, -0.06f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale > 1.59f && GlobalClass.GameClass.f_screenScale < 1.61f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.29f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.82f, -0.06f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale > 1.4f && GlobalClass.GameClass.f_screenScale < 1.6f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.5f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.82f, -0.08f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale < 1.4f)
        {
            this.GetComponent<Camera>().orthographicSize = 4f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.82f, -0.09f, -10);
        }
    }
}

/******************   用以向后兼容  ********************/
public class MainCameraScale : MonoBehaviour
{
    void Awake()
    {
        GlobalClass.GameClass.f_screenScale = (float)Screen.width / (float)Screen.height;
    }
    void Start()
    {
        // Same scheme with other values, but (1.4, 1.6) is tested before (1.59, 1.61): 960x640
        // (1.5) gets 3.46, a ratio of 1.605 gets 3.26, and ratios above 1.61 get 3.15.
        if (GlobalClass.GameClass.f_screenScale > 1.7)
        {
            this.GetComponent<Camera>().orthographicSize = 3.15f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.92f, 0.1f, -10);
        }

        else if (GlobalClass.GameClass.f_screenScale > 1.61f && GlobalClass.GameClass.f_screenScale < 1.7f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.15f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.92f, 0.1f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale > 1.4f && GlobalClass.GameClass.f_screenScale < 1.6f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.46f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.92f, 0.09f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale > 1.59f && GlobalClass.GameClass.f_screenScale < 1.61f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.26f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.92f, 0.09f, -10);
        }
        else if (GlobalClass.GameClass.f_screenScale < 1.4f)
        {
            this.GetComponent<Camera>().orthographicSize = 3.8f;
            this.GetComponent<Transform>().localPosition = new Vector3(0.92f, 0.03f, -10);
        }

    }
}
