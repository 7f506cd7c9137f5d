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
        public const ushort REQ_PataInfo = 5000;
        public const ushort MSG_PataInfo = 5001;
        public const ushort REQ_PataLevelInfo = 5002;
        public const ushort MSG_PataLevelInfo = 5003;
        public const ushort REQ_PataChallenge = 5004;
        public const ushort MSG_PataChallenge = 5005;
        public const ushort REQ_PataYtdReward = 5006;
        public const ushort REQ_CreateName = 3001;
        public const ushort MSG_CreateName = 3002;
        public const ushort REQ_ReName = 3003;
        public const ushort MSG_ReName = 3004;
    }
}
