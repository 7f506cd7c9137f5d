/// <summary>
/// Center-server uid and token that CRole sends in its auth request.
/// </summary>
public class EUserInfo
{
    public string uid;
    public string token;
}
