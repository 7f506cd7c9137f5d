/// <summary>
/// Local ushort message ids in the 60000 range: one UI scene event, HTTP server-list, login,
/// register and status requests, and two payment calls.
/// </summary>
public static class SMsgDefine_Local
{
    public const ushort MSG_UI_LANDING_SCENE_CREATE = 60001;
    public const ushort MSG_HTTP_SERVER_LIST = 60101;
    public const ushort MSG_HTTP_LOGIN = 60102;
    public const ushort MSG_HTTP_REGIST = 60103;
    public const ushort MSG_HTTP_SERVER_STATUS = 60104;
    public const ushort MSG_HTTP_PAY = 60601;
    public const ushort MSG_HTTP_ORDER_INFO = 60602;
}
