/*
 * Reads WeChat or QQ share URL, title, text and picture URL from GlobalClass.ShareInfo and passes
 * them to a static method on the native share class. Both methods log the URL as an error on any
 * platform before returning early off Android.
 */
using UnityEngine;

public class ShareSDKEvent 
{

    /// <summary>
    /// 分享到微信朋友圈
    /// </summary>
    public static void shareToWX(string type)
    {
        string sharUrl = GlobalClass.ShareInfo.WXShareURL;
        string sharTitle = GlobalClass.ShareInfo.WXShareTitle;
        string sharContent = GlobalClass.ShareInfo.WXShareContent;
        string sharImage = GlobalClass.ShareInfo.QQSharePicURL;
        debug.LogError("SDKManager doDownLoad " + sharUrl);
        if (Application.platform != RuntimePlatform.Android) return;
        AndroidJavaClass _shareSDK = new AndroidJavaClass("com.telberio.bsfb.share.ShareGame");
        // type goes first, ahead of the URL; the picture for WeChat is taken from the QQ picture
        // setting.
        _shareSDK.CallStatic("sendWxUrl", type,sharUrl, sharTitle, sharContent, sharImage);
    }
    /// <summary>
    /// 分享到手机QQ
    /// </summary>
    public static void shareToQQ()
    {
        string sharUrl = GlobalClass.ShareInfo.QQShareURL;
        string sharTitle = GlobalClass.ShareInfo.QQShareTitle;
        string sharContent = GlobalClass.ShareInfo.QQShareContent;
        string sharImage = GlobalClass.ShareInfo.QQSharePicURL;
        debug.LogError("SDKManager doDownLoad " + sharUrl);
        if (Application.platform != RuntimePlatform.Android) return;
        AndroidJavaClass _shareSDK = new AndroidJavaClass("com.telberio.bsfb.share.ShareGame");
        _shareSDK.CallStatic("shareToQQ", sharUrl, sharTitle, sharContent, sharImage);
    }
}
