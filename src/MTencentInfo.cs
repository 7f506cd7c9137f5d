/// <summary>
/// Holds a platform type number and a token URL that other code sets.
/// </summary>
public class MTencentInfo : LSingleton<MTencentInfo>
{
    public int PlatformType;
    public string tokenUrl;
}
