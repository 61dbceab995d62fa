/*
 * Builds a JSON object from parallel arrays of keys and values and sends its text under a message
 * id through SocketWork. Every overload, static or instance, funnels into the array form, casting
 * enum ids to int on the way; the static forms go through one shared instance made on first use.
 */
using LitJson;

/// <summary>
/// Sends a message to the game server: a JSON object of the given keys and values under the
/// message id. Keys come first, then their values in the same order, then the id.
/// </summary>
public class JsonEvent
{
    private static JsonEvent instance;

    public static JsonEvent getInstance()
    {
        return instance ?? (instance = new JsonEvent());
    }

    public static void SendJsonMsg(int id)
    {
        getInstance().SendJsonMsg(new string[0], new object[0], id);
    }

    public static void SendJsonMsg(SocketJsonClass.EventCommand id)
    {
        SendJsonMsg((int)id);
    }

    public void SendJsonMsg(string key, object value, int id)
    {
        SendJsonMsg(new[] { key }, new[] { value }, id);
    }

    public void SendJsonMsg(string key, object value, SocketJsonClass.EventCommand id)
    {
        SendJsonMsg(key, value, (int)id);
    }

    public void SendJsonMsg(string key1, string key2, object value1, object value2, int id)
    {
        SendJsonMsg(new[] { key1, key2 }, new[] { value1, value2 }, id);
    }

    public void SendJsonMsg(string key1, string key2, string key3, object value1, object value2, object value3, int id)
    {
        SendJsonMsg(new[] { key1, key2, key3 }, new[] { value1, value2, value3 }, id);
    }

    public void SendJsonMsg(string key1, string key2, string key3, object value1, object value2, object value3, SocketJsonClass.EventCommand id)
    {
        SendJsonMsg(key1, key2, key3, value1, value2, value3, (int)id);
    }

    public void SendJsonMsg(string[] keys, object[] values, int id)
    {
        JsonData json = new JsonData();
        // Fixing the type as Object makes a message with no keys, as sent by SendJsonMsg(id),
        // still go out as an empty object.
        json.SetJsonType(JsonType.Object);
        // The loop runs over keys, so values must hold at least as many items; any extra values
        // are ignored.
        for (int i = 0; i < keys.Length; i++)
        {
            // A JsonData value is stored as it is; any other value becomes its ToString text (5
            // becomes "5"), and null becomes an empty string.
            json[keys[i]] = values[i] as JsonData ?? new JsonData(values[i] == null ? string.Empty : values[i].ToString());
        }
        SocketWork.socketWork.Send(id, ComClass.StringToByte(json.ToJson()));
    }
}
