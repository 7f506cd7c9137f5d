public class CHttpMsgDispatcher : LSingleton<CHttpMsgDispatcher>
{
    public void Init()
    {
        MessageDispatcher dispatcher = LSingleton<MessageDispatcher>.Instance;
        dispatcher.Register(SMsgDefine_Local.MSG_HTTP_SERVER_LIST, LSingleton<CCenterServer>.Instance.OnServerList);
    }
}
