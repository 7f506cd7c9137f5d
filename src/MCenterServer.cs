/*
 * Holds the paging state of the server list and the selected server; choosing a server also saves
 * its id in PlayerPrefs under "serverId".
 */
using System.Collections.Generic;

public class MCenterServer : LSingleton<MCenterServer>
{
    public int page;
    public int pageCount;
    public List<EServerInfo> servers = new List<EServerInfo>();
    private EServerInfo mCurServer;

    public EUserInfo GetCenterServerUserInfo()
    {
        return MUserInfo.Instance.GetCenterServerUserInfo();
    }

    public EServerInfo GetCurServerInfo()
    {
        return mCurServer;
    }

    public void SetCurServerInfo(EServerInfo server)
    {
        mCurServer = server;
        // server must not be null, since its id is read here.
        UnityEngine.PlayerPrefs.SetInt("serverId", server.id);
    }
}
