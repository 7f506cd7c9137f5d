/// <summary>
/// Each property looks its key up in Main.ChineseStr on every read and converts the entry with
/// ToString, so no value is cached.
/// </summary>
public static class LoadString
{
    public static string net_unable { get { return Get("net_unable"); } }
    public static string net_notwifi { get { return Get("net_notwifi"); } }
    public static string exitTitle { get { return Get("exitTitle"); } }
    public static string quit_game { get { return Get("quit_game"); } }
    public static string sure { get { return Get("sure"); } }
    public static string continueOk { get { return Get("continueOk"); } }
    public static string version { get { return Get("version"); } }

    private static string Get(string key)
    {
        return Main.ChineseStr[key].ToString();
    }
}
