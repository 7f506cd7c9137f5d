/// <summary>
/// Init binds each HTTP reply id that CCenterServer sends with to the matching CCenterServer
/// handler on the shared MessageDispatcher.
/// </summary>
public class CHttpMsgDispatcher : LSingleton<CHttpMsgDispatcher>
{
    public void Init()
    {
        MessageDispatcher dispatcher = LSingleton<MessageDispatcher>.Instance;
        CCenterServer center = LSingleton<CCenterServer>.Instance;
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_SERVER_LIST, center.OnServerList);
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_LOGIN, center.OnLogin);
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_REGIST, center.OnRegist);
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_SERVER_STATUS, center.OnServerStatus);
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_PAY, center.OnPay);
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_ORDER_INFO, center.OnOrderInfo);
    }
}
