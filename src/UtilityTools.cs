using System;
using LitJson;

/// <summary>
/// Small helpers: the country codes of the phone forms, and time stamps.
/// </summary>
public static class UtilityTools
{
    /// <summary>
    /// Fills the popup with one item per country code from the web service, "name +code", and
    /// selects the phone's own country.
    /// </summary>
    public static void SetCountryCodePopulist(UIPopupList popup)
    {
        JsonData codes = GlobalClass.GameInfoForConfig.CountryCodeJsonData;
        if (codes == null)
        {
            return;
        }
        popup.Clear();
        for (int i = 0; i < codes.Count; i++)
        {
            popup.AddItem(ItemText(codes[i]));
            if (codes[i]["code"].ToString() == GlobalClass.GameInfoForConfig.CurCountryCode || i == 0)
            {
                popup.value = ItemText(codes[i]);
            }
        }
    }

    /// <summary>
    /// The code of the popup item chosen; the phone's own country's when none is.
    /// </summary>
    public static string GetCountryCode(string item)
    {
        JsonData codes = GlobalClass.GameInfoForConfig.CountryCodeJsonData;
        for (int i = 0; codes != null && i < codes.Count; i++)
        {
            if (ItemText(codes[i]) == item)
            {
                return codes[i]["code"].ToString();
            }
        }
        return GlobalClass.GameInfoForConfig.CurCountryCode;
    }

    private static string ItemText(JsonData code)
    {
        return code["name"] + " +" + code["code"];
    }

    /// <summary>
    /// Seconds since 1970 (UTC).
    /// </summary>
    public static long GetTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
