using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

public class CCenterServer : LSingleton<CCenterServer>
{
    private bool mShowList;

    public void ReLoginClear()
    {
        LSingleton<CGateServer>.Instance.Close();
    }

    public void GetCurServer()
    {
        mShowList = false;
        SendServerList(0);
    }

    public void GetServerList(int page)
    {
        mShowList = true;
        SendServerList(page);
    }

    private void SendServerList(int page)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["page"] = page.ToString();
        form["serverId"] = PlayerPrefs.GetInt("serverId", 0).ToString();
        Send(SMsgDefine_Local.MSG_HTTP_SERVER_LIST, "serverList", form);
    }

    private void Send(ushort replyId, string func, Dictionary<string, string> form)
    {
        form["func"] = func;
        LNHttpMsg.Send(replyId, AppConf.CenterServerUrl, form);
    }

    public void OnServerList(byte[] data)
    {
        JsonData json = JsonMapper.ToObject(Encoding.UTF8.GetString(data));
        MCenterServer center = LSingleton<MCenterServer>.Instance;
        center.page = (int)json["page"];
        center.pageCount = (int)json["pageCount"];
        center.servers.Clear();
        foreach (JsonData server in json["servers"])
        {
            center.servers.Add(ToServerInfo(server));
        }
        if (center.GetCurServerInfo() == null)
        {
            center.SetCurServerInfo(ToServerInfo(json["current"]));
        }
        UILogin.Instance.OnChangeCurServer();
        if (mShowList)
        {
            UISelectedServer.Instance.CreateUI();
        }
    }

    private static EServerInfo ToServerInfo(JsonData json)
    {
        EServerInfo info = new EServerInfo();
        info.id = (int)json["id"];
        info.merge_id = (uint)(int)json["merge_id"];
        info.title = json["title"].ToString();
        info.open = (bool)json["open"];
        return info;
    }
}
