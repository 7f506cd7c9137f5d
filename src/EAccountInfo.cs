/// <summary>
/// Plain pair of account name and password strings, with no behaviour.
/// </summary>
public class EAccountInfo
{
    public string account;
    public string password;
}
