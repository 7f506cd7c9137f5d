public class MOtherCache : LSingleton<MOtherCache>
{
    public static string deviceId;
    public static string openId;
    public string accessToken;
}
