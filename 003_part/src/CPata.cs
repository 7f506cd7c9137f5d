using IFUI;
using Soul;
using SoulProtocol;

public class CPata : LSingleton<CPata>
{
    private bool mOpenOnInfo;

    public static string MakeLevelDesc(int level)
    {
        return level > 0 ? level + " " + LSingleton<MCsv>.Instance.Str("layer") : LSingleton<MCsv>.Instance.Str("pata_6");
    }

    public static string ConvertTimeToString(int time)
    {
        return (time / 60).ToString("00") + LSingleton<MCsv>.Instance.Str("min") + (time % 60).ToString("00") + LSingleton<MCsv>.Instance.Str("sec");
    }

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataInfo, OnInfo);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataLevelInfo, OnLevelInfo);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataChallenge, OnChallenge);
    }

    public void ToGetInfo()
    {
        mOpenOnInfo = true;
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_PataInfo, 0);
    }

    public void ToGetLevelInfo(int level)
    {
        LSingleton<CGateServer>.Instance.RequestT(new PataLevelMsg { level = level }, SMsgDefine.REQ_PataLevelInfo);
    }

    public void ToChallenge(int level)
    {
        LSingleton<CGateServer>.Instance.RequestT(new PataLevelMsg { level = level }, SMsgDefine.REQ_PataChallenge);
    }

    public void ToGetYesterdayReward()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_PataYtdReward, 0);
    }

    private void OnInfo(byte[] data)
    {
        PataInfoRsp msg = ProtobufNet.Deserialize<PataInfoRsp>(data);
        MPata pata = LSingleton<MPata>.Instance;
        pata.CurLevel = msg.curLevel;
        pata.PassTime = msg.passTime;
        pata.MyRank = msg.myRank;
        pata.DayHightest = msg.dayHightest;
        pata.YtdHightest = msg.ytdHightest;
        pata.YtdGot = msg.ytdGot;
        pata.ChallengeLevel = msg.challengeLevel;
        if (mOpenOnInfo)
        {
            mOpenOnInfo = false;
            UISingleton<UIPata>.Instance.CreateUI();
        }
        UISingleton<UIPata>.Instance.Refresh();
    }

    private void OnLevelInfo(byte[] data)
    {
        PataLevelInfoMsg msg = ProtobufNet.Deserialize<PataLevelInfoMsg>(data);
        LSingleton<MPata>.Instance.Levels[msg.level] = new MPata.LevelInfo { SelfTime = msg.selfTime, FirstPlayer = msg.firstPlayer, FastPlayer = msg.fastPlayer };
        if (UISingleton<UIPata>.Instance.IsActive)
        {
            ((UIPata_challenge)UISingleton<UIPata>.Instance.GetPage(PATA_PAGE.CHALLENGE)).RefreshInfo(msg.level);
        }
    }

    private void OnChallenge(byte[] data)
    {
        PataLevelMsg msg = ProtobufNet.Deserialize<PataLevelMsg>(data);
        string text = msg.win ? LSingleton<MCsv>.Instance.Str("pata_win", msg.level, ConvertTimeToString(msg.passTime)) : LSingleton<MCsv>.Instance.Str("pata_lose", msg.level);
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(text, !msg.win, 2f);
        UISingleton<UIPata>.Instance.Enable(true);
    }
}
