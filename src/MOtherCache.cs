/// <summary>
/// Holds string values set elsewhere; every field except accessToken is static, so it is shared
/// without an instance.
/// </summary>
public class MOtherCache : LSingleton<MOtherCache>
{
    public static string deviceId;
    public static string openId;
    public static string orderId;
    public static string price;
    public static string diomand;
    public static string goodsName;
    public static string goodsNum;
    public string accessToken;
}
