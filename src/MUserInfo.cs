/// <summary>
/// Keeps one shared user record, created on first read of Instance; SetUserInfo overwrites its uid
/// and token in place.
/// </summary>
public class MUserInfo
{
    private static MUserInfo instance;

    public static MUserInfo Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MUserInfo();
            }
            return instance;
        }
    }

    public EUserInfo userInfo = new EUserInfo();

    public void SetUserInfo(string uid, string token)
    {
        userInfo.uid = uid;
        userInfo.token = token;
    }

    public EUserInfo GetCenterServerUserInfo()
    {
        // Returns the same object, not a copy, so later SetUserInfo calls show through to earlier
        // callers.
        return userInfo;
    }

    public MUserInfo()
    {
    }
}
