using System.Net.NetworkInformation;
using System.Text;

/// <summary>
/// Text helpers shared by the socket layer and the panels.
/// </summary>
public static class ComClass
{
    public static string ByteToString(byte[] data)
    {
        return data == null ? string.Empty : Encoding.UTF8.GetString(data);
    }

    public static byte[] StringToByte(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    /// <summary>
    /// "1234567" becomes "1,234,567".
    /// </summary>
    public static string ConventCommaStr(string num)
    {
        StringBuilder sb = new StringBuilder(num);
        int start = num.StartsWith("-") ? 1 : 0;
        for (int i = num.Length - 3; i > start; i -= 3)
        {
            sb.Insert(i, ',');
        }
        return sb.ToString();
    }

    /// <summary>
    /// "1,234,567" becomes "1234567".
    /// </summary>
    public static string ConventNumStr(string str)
    {
        return str.Replace(",", string.Empty);
    }

    /// <summary>
    /// The hardware address of the first network interface that has one.
    /// </summary>
    public static string GetMac()
    {
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            string mac = ni.GetPhysicalAddress().ToString();
            if (mac.Length > 0 && mac != "000000000000")
            {
                return mac;
            }
        }
        return string.Empty;
    }
}
