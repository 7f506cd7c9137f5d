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
        public const ushort REQ_Shop_Get = 2001;
        public const ushort MSG_Shop_Get = 2002;
        public const ushort REQ_Shop_Buy = 2003;
        public const ushort MSG_Shop_Buy = 2004;
        public const ushort REQ_Shop_GetOrderId = 2005;
        public const ushort MSG_Shop_GetOrderId = 2006;
        public const ushort REQ_Get_BuyGold = 2007;
        public const ushort MSG_Get_BuyGold = 2008;
        public const ushort REQ_BuyGold = 2009;
        public const ushort MSG_BuyGold = 2010;
        public const ushort REQ_VipInfo = 2101;
        public const ushort MSG_VipUpdate = 2102;
        public const ushort REQ_TasteVip = 2103;
        public const ushort MSG_TasteVipEnd = 2104;
        public const ushort MSG_SIGNIN_INFO_REQ = 2201;
        public const ushort MSG_SIGNIN_INFO_RSP = 2202;
        public const ushort MSG_SIGNIN_REQ = 2203;
        public const ushort MSG_SIGNIN_COMPENSATION_REQ = 2205;
        public const ushort REQ_GuildOp = 4001;
        public const ushort MSG_GuildInfo = 4002;
        public const ushort REQ_GuildMemOp = 4003;
        public const ushort MSG_GuildMemInfo = 4004;
        public const ushort MSG_GuildRoleInfo = 4006;
        public const ushort MSG_GuildPageInfo = 4008;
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
