/*
 * Client side of the pata feature. The To* methods send requests through the gate, and the
 * handlers hooked in Register store replies in MPata, then refresh the UIPata window or one of its
 * pages when it is active. ToGetInfo sets a flag so that the next info reply also creates the
 * window; other info replies only refresh it. Requests with no payload pass a null body, which
 * CGateServer sends as empty.
 */
using IFUI;
using Soul;
using SoulProtocol;

public class CPata : LSingleton<CPata>
{
    private bool mOpenOnInfo;

    public static string MakeLevelDesc(int level)
    {
        // A level above 0 gives the number, a space and the "layer" text, so level 5 gives "5 "
        // followed by that text. Level 0 or below uses the "pata_6" text.
        return level > 0 ? level + " " + LSingleton<MCsv>.Instance.Str("layer") : LSingleton<MCsv>.Instance.Str("pata_6");
    }

    public static string ConvertTimeToString(int time)
    {
        // Seconds become two-digit minutes and seconds with their unit texts. For example, 125
        // gives "02", min text, "05", sec text. Minutes above 99 print with more digits.
        return (time / 60).ToString("00") + LSingleton<MCsv>.Instance.Str("min") + (time % 60).ToString("00") + LSingleton<MCsv>.Instance.Str("sec");
    }

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataInfo, OnInfo);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataLevelInfo, OnLevelInfo);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataChallenge, OnChallenge);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataRankList, OnRankList);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataRankRewardInfo, OnRankReward);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PataTargetRewardInfo, OnTargetReward);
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

    public void ToGetRankList(int page)
    {
        LSingleton<CGateServer>.Instance.RequestT(new PataReqPageRankMsg { page = page }, SMsgDefine.REQ_PataRankList);
    }

    public void ToGetRankRewardInfo()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_PataRankRewardInfo, 0);
    }

    public void ToGetRankReward()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_PataRankReward, 0);
    }

    public void ToGetTargetRewardInfo()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_PataTargetRewardInfo, 0);
    }

    public void ToGetTargetReward(int level)
    {
        LSingleton<CGateServer>.Instance.RequestT(new PataTargetRewardMsg { level = level }, SMsgDefine.REQ_PataTargetReward);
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
        // The flag is cleared on the first reply, so each ToGetInfo creates the window once.
        // Refresh runs on every reply.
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
        // The entry for this level is replaced. The challenge page is refreshed only while the
        // window is active.
        LSingleton<MPata>.Instance.Levels[msg.level] = new MPata.LevelInfo { SelfTime = msg.selfTime, FirstPlayer = msg.firstPlayer, FastPlayer = msg.fastPlayer };
        if (UISingleton<UIPata>.Instance.IsActive)
        {
            ((UIPata_challenge)UISingleton<UIPata>.Instance.GetPage(PATA_PAGE.CHALLENGE)).RefreshInfo(msg.level);
        }
    }

    private void OnChallenge(byte[] data)
    {
        PataLevelMsg msg = ProtobufNet.Deserialize<PataLevelMsg>(data);
        // A win shows level and pass time as a normal tip, and a loss shows the level as an error
        // tip, both for 2 s. The window is re-enabled either way.
        string resultText = msg.win ? LSingleton<MCsv>.Instance.Str("pata_win", msg.level, ConvertTimeToString(msg.passTime)) : LSingleton<MCsv>.Instance.Str("pata_lose", msg.level);
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(resultText, !msg.win, 2f);
        UISingleton<UIPata>.Instance.Enable(true);
    }

    private void OnRankList(byte[] data)
    {
        PataRankListMsg msg = ProtobufNet.Deserialize<PataRankListMsg>(data);
        MPata pata = LSingleton<MPata>.Instance;
        pata.RankPage = msg.page;
        pata.RankMaxPage = msg.maxPage;
        // The rank list is replaced by this page's entries, along with the page number and page
        // count.
        pata.Ranks = msg.list;
        RefreshPage(PATA_PAGE.RANK);
    }

    private void OnRankReward(byte[] data)
    {
        LSingleton<MPata>.Instance.RankRewardGot = ProtobufNet.Deserialize<PataRankRewardMsg>(data).got;
        RefreshPage(PATA_PAGE.RANKREWARD);
    }

    private void OnTargetReward(byte[] data)
    {
        PataTargetRewardMsg msg = ProtobufNet.Deserialize<PataTargetRewardMsg>(data);
        LSingleton<MPata>.Instance.Hightest = msg.highest;
        LSingleton<MPata>.Instance.TargetGot = msg.got;
        RefreshPage(PATA_PAGE.TARGETREWARD);
    }

    private void RefreshPage(PATA_PAGE page)
    {
        // Replies are stored even when the window is inactive, so pages opened later read the
        // latest data.
        if (UISingleton<UIPata>.Instance.IsActive)
        {
            UISingleton<UIPata>.Instance.GetPage(page).Refresh();
        }
    }
}
