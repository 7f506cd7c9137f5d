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
        public const ushort REQ_RoleSkillInfo = 6001;
        public const ushort MSG_RoleSkillInfo = 6002;
        public const ushort REQ_RoleSkillUpgrade = 6003;
        public const ushort MSG_RoleSkillUpgrade = 6004;
        public const ushort REQ_RoleSkillEquip = 6005;
        public const ushort REQ_RuneList = 6007;
        public const ushort MSG_RuneList = 6008;
        public const ushort REQ_WingGet = 6101;
        public const ushort MSG_WingGet = 6102;
        public const ushort REQ_WingUpLevel = 6103;
        public const ushort MSG_WingUpLevel = 6104;
        public const ushort REQ_WingUpStage = 6105;
        public const ushort MSG_WingUpStage = 6106;
        public const ushort REQ_WingSelect = 6107;
    }
}
