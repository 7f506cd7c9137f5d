namespace Soul
{
    public static class SMsgDefine
    {
        public const ushort MSG_Error = 1000;
        public const ushort REQ_Auth = 1001;
        public const ushort MSG_Auth = 1002;
        public const ushort REQ_EnterGame = 1003;
        public const ushort MSG_EnterGame = 1004;
        public const ushort REQ_HeartBeat = 1005;
        public const ushort MSG_HeartBeat = 1006;
        public const ushort MSG_UpEconomy = 1008;
        public const ushort MSG_PackageInfo = 1010;
        public const ushort REQ_GuildOp = 4001;
        public const ushort MSG_GuildInfo = 4002;
        public const ushort REQ_GuildMemOp = 4003;
        public const ushort MSG_GuildMemInfo = 4004;
        public const ushort MSG_GuildRoleInfo = 4006;
        public const ushort MSG_GuildPageInfo = 4008;
    }
}
