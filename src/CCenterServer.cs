/*
 * Talks to the center server over HTTP. Each request builds a string form, tags it with a "func"
 * name, and sends it to AppConf.CenterServerUrl along with a reply message id. The On* handler
 * registered for that id by CHttpMsgDispatcher parses the UTF-8 JSON reply, where "ret" is 0 on
 * success and "msg" holds the text. Fields set at request time, such as mEnter, mShowList and the
 * registering account, decide how the later reply is handled. Only the latest request of each kind
 * is remembered.
 */
using System.Collections.Generic;
using System.Text;
using IFUI;
using LitJson;
using UnityEngine;

public class CCenterServer : LSingleton<CCenterServer>
{
    /// <summary>
    /// Set to false by GetCurServer and to true by GetServerList. OnServerList opens the server
    /// selection window only when it is true.
    /// </summary>
    private bool mShowList;
    /// <summary>
    /// Set by GetServerStatus. OnServerStatus connects to the gate only when it is true.
    /// </summary>
    private bool mEnter;
    /// <summary>
    /// Kept by Regist because OnRegist saves these values and logs in with this account; the
    /// reply's own fields are not used for it.
    /// </summary>
    private string mAccount;
    private string mPassword;

    public void ReLoginClear()
    {
        LSingleton<CGateServer>.Instance.Close();
    }

    public void Login(string account, string password)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["account"] = account;
        form["password"] = password;
        // The reply comes back through MSG_HTTP_LOGIN to OnLogin. SdkLogin shares that reply id
        // and handler.
        Send(SMsgDefine_Local.MSG_HTTP_LOGIN, "login", form);
    }

    public void SdkLogin(string sdkUid, string sdkToken)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["sdktype"] = SConfig.sdktype.ToString();
        form["sdkUid"] = sdkUid;
        form["sdkToken"] = sdkToken;
        Send(SMsgDefine_Local.MSG_HTTP_LOGIN, "sdkLogin", form);
    }

    public void Regist(string account, string password, int serverId)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["account"] = account;
        form["password"] = password;
        form["serverId"] = serverId.ToString();
        mAccount = account;
        mPassword = password;
        Send(SMsgDefine_Local.MSG_HTTP_REGIST, "regist", form);
    }

    public void GetServerStatus(int serverId, bool enter, object arg)
    {
        mEnter = enter;
        // UserForm supplies uid and token for the current center-server user. Null values are sent
        // as empty strings.
        Dictionary<string, string> form = UserForm();
        form["serverId"] = serverId.ToString();
        Send(SMsgDefine_Local.MSG_HTTP_SERVER_STATUS, "serverStatus", form);
    }

    public void SendIsRegist()
    {
        Dictionary<string, string> form = UserForm();
        form["openId"] = MOtherCache.openId ?? "";
        // isRegist and roleInfo use reply id 0, which CHttpMsgDispatcher registers no handler for.
        Send(0, "isRegist", form);
    }

    public void SendRoleInfo()
    {
        EActor actor = LSingleton<MRole>.Instance.eActor;
        Dictionary<string, string> form = UserForm();
        form["serverId"] = LSingleton<MCenterServer>.Instance.GetCurServerInfo().id.ToString();
        form["roleId"] = actor.id.ToString();
        form["nick"] = actor.nick;
        form["level"] = actor.level.ToString();
        Send(0, "roleInfo", form);
    }

    private Dictionary<string, string> UserForm()
    {
        EUserInfo user = MUserInfo.Instance.GetCenterServerUserInfo();
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["uid"] = user.uid ?? "";
        form["token"] = user.token ?? "";
        return form;
    }

    public void GetOrderIdJinLi(string orderId, string num, string price, string title, string amount)
    {
        // Every order request starts from OrderForm, which adds orderId, price and title to the
        // user form. The lines after it add fields specific to each request.
        Dictionary<string, string> form = OrderForm(orderId, price, title);
        form["num"] = num;
        form["amount"] = amount;
        Send(SMsgDefine_Local.MSG_HTTP_ORDER_INFO, "orderIdJinLi", form);
    }

    public void GetTokenUrlTencent(string productId, float price, int num, string productName, string billTitle, string ext, string orderId)
    {
        Dictionary<string, string> form = OrderForm(orderId, price.ToString(), billTitle);
        form["productId"] = productId;
        form["num"] = num.ToString();
        form["productName"] = productName;
        form["ext"] = ext;
        Send(SMsgDefine_Local.MSG_HTTP_ORDER_INFO, "tokenUrlTencent", form);
    }

    public void GetOrderInfo(string orderId, double price, string productName, string billTitle)
    {
        Dictionary<string, string> form = OrderForm(orderId, price.ToString(), billTitle);
        form["productName"] = productName;
        Send(SMsgDefine_Local.MSG_HTTP_ORDER_INFO, "orderInfo", form);
    }

    public void Pay(string orderId, string productId, double price)
    {
        // Pay sends productId in the "title" field.
        Dictionary<string, string> form = OrderForm(orderId, price.ToString(), productId);
        Send(SMsgDefine_Local.MSG_HTTP_PAY, "pay", form);
    }

    private Dictionary<string, string> OrderForm(string orderId, string price, string title)
    {
        Dictionary<string, string> form = UserForm();
        form["orderId"] = orderId;
        form["price"] = price;
        form["title"] = title;
        return form;
    }

    public void OnOrderInfo(byte[] data)
    {
        JsonData json = Parse(data);
        // A non-zero ret shows msg as a 1.5 s error tip, and nothing else happens.
        if ((int)json["ret"] != 0)
        {
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(json["msg"].ToString(), true, 1.5f);
            return;
        }
        // tokenUrl is optional and is stored only when present. time, billNo and signature are
        // read without checks and go to CShop.ReChargeFunc.
        if (json.ContainsKey("tokenUrl"))
        {
            MTencentInfo.Instance.tokenUrl = json["tokenUrl"].ToString();
        }
        CShop.Instance.ReChargeFunc(json["time"].ToString(), json["billNo"].ToString(), json["signature"].ToString());
    }

    public void OnPay(byte[] data)
    {
        JsonData json = Parse(data);
        // The message is shown for both outcomes. The error style applies when ret is non-zero.
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(json["msg"].ToString(), (int)json["ret"] != 0, 1.5f);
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
        // The last chosen server id from PlayerPrefs, or 0 if none was ever saved.
        form["serverId"] = PlayerPrefs.GetInt("serverId", 0).ToString();
        Send(SMsgDefine_Local.MSG_HTTP_SERVER_LIST, "serverList", form);
    }

    private void Send(ushort replyId, string func, Dictionary<string, string> form)
    {
        // Every request passes through here, so "func" is always set last and replaces any earlier
        // value under that key.
        form["func"] = func;
        LNHttpMsg.Send(replyId, AppConf.CenterServerUrl, form);
    }

    public void OnLogin(byte[] data)
    {
        JsonData json = Parse(data);
        if ((int)json["ret"] != 0)
        {
            // When the refused box is closed, OnLoginRefused opens the registration window.
            ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(json["msg"].ToString(), OnLoginRefused);
            return;
        }
        SdkFunc.Instance.OnLogin(true, json["uid"].ToString(), json["token"].ToString(), json["account"].ToString());
    }

    private void OnLoginRefused(object receiveObj, object arguments, object backArg)
    {
        // backArg is the box's result cast to bool. The register window opens only when it is
        // false.
        if (!(bool)backArg)
        {
            ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
            UISingleton<UIRegister>.Instance.CreateUI();
        }
    }

    public void OnRegist(byte[] data)
    {
        JsonData json = Parse(data);
        if ((int)json["ret"] != 0)
        {
            LSingleton<UIErrorTips>.Instance.CreateMessageWindow(json["msg"].ToString(), true, 1.5f);
            return;
        }
        // The account is saved and logged in only after a successful ret, using the values kept by
        // Regist.
        LSingleton<MCacheInfo>.Instance.SaveUser(mAccount, mPassword);
        SdkFunc.Instance.OnLogin(true, json["uid"].ToString(), json["token"].ToString(), mAccount);
        UISingleton<UIRegister>.Instance.DestoryUI();
        UILogin.Instance.CreateUI();
    }

    public void OnServerStatus(byte[] data)
    {
        JsonData json = Parse(data);
        // A server whose "open" is false is handled as an error even when ret is 0: a box is shown
        // and no connection is made.
        if ((int)json["ret"] != 0 || !(bool)json["open"])
        {
            ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(json["msg"].ToString(), OnCloseMessage);
            return;
        }
        if (mEnter)
        {
            // The gate connection is started first and Auth is called right after it.
            LSingleton<CGateServer>.Instance.Connect(json["ip"].ToString(), (int)json["port"]);
            LSingleton<CRole>.Instance.Auth();
        }
    }

    private void OnCloseMessage(object receiveObj, object arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        }
    }

    private static JsonData Parse(byte[] data)
    {
        // The bytes are decoded as UTF-8 and parsed by LitJson, which throws on malformed JSON.
        return JsonMapper.ToObject(Encoding.UTF8.GetString(data));
    }

    public void OnServerList(byte[] data)
    {
        JsonData json = Parse(data);
        MCenterServer center = LSingleton<MCenterServer>.Instance;
        center.page = (int)json["page"];
        center.pageCount = (int)json["pageCount"];
        // The server list is replaced by each reply, so it holds one page at a time.
        center.servers.Clear();
        foreach (JsonData server in json["servers"])
        {
            center.servers.Add(ToServerInfo(server));
        }
        // The reply's "current" server is used only when no current server is set yet, so a server
        // already chosen is kept while paging.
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
