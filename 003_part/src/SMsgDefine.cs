public static class SMsgDefine
{
    public const ushort REQ_HeartBeat = 1005;
    public const ushort MSG_HeartBeat = 1006;
}
