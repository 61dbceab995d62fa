/// <summary>
/// The web server in use; AndroidEvent picks it from its list.
/// </summary>
public static class ServerClass
{
    public static string str_WebName;
}
