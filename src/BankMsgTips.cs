/*
 * Maps bank reason codes, given as strings, to Chinese messages for the user; GetDescription
 * starts from a fallback text and overwrites it only when the code matches a case.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// reasonType类型
/// </summary>
public class BankMsgTips {
    private static Dictionary<string, int> me;

    public static string GetDescription(string reasonType)
    {
        // Returned for any code not listed below, such as "1016", an empty string or null, since a
        // null string matches no case.
        var result = "未知错误";
        switch (reasonType)
        {
            case "1001":
                result = "链接失败，请稍后重试";
                break;
            case "1002":
                result = "密码错误";
                break;
            case "1003":
                result = "密码不符合规则";
                break;
            // Gives the same text as 1002.
            case "1004":
                result = "密码错误";
                break;
            case "1005":
                result = "存入点数超过上限";
                break;
            case "1006":
                result = "点数不足";
                break;
            case "1007":
                result = "存入取出点数不能为0";
                break;
            case "1008":
                result = "取出点数超过上限";
                break;
            case "1009":
                result = "密码错误超上限";
                break;
            case "1010":
                // The \r\n splits this message onto two lines.
                result = "请前往连环夺宝放弃点数,\r\n清除游戏进度后再来进入!";
                break;
            case "1011":
                result = "参数错误";
                break;
            case "1012":
                result = "未绑定手机";
                break;
            case "1013":
                result = "您输入的手机号码有误";
                break;
            case "1014":
                result = "绑定时间不足";
                break;
            case "1015":
                result = "口令重置成功";
                break;
        }
        return result;
    }
	
}
