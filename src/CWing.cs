/*
 * Mirrors the player's wing state from the server into MWing and the actor's pendant. Get,
 * level-up and stage-up replies all go through Set, which rebuilds the EWing and chooses the
 * pendant id. Each reply then refreshes UIWing; level and stage replies pass their results to that
 * refresh. Entering the game clears the stored wing, so a new role starts without the last one's
 * data.
 */
using Soul;
using SoulProtocol;

public class CWing : LSingleton<CWing>
{
    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_EnterGame, OnEnterGame);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_WingGet, OnGet);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_WingUpLevel, OnUpLevel);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_WingUpStage, OnUpStage);
    }

    public void ReqGet()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_WingGet, 0);
    }

    /// <summary>
    /// times and kind are sent unchanged. Local wing state changes only when the reply reaches
    /// OnUpLevel.
    /// </summary>
    public void ReqUpLevel(uint times, int kind)
    {
        WingUpLevelReq req = new WingUpLevelReq();
        req.times = times;
        req.kind = kind;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_WingUpLevel);
    }

    public void ReqUpStage(uint times, int kind)
    {
        WingUpStageReq req = new WingUpStageReq();
        req.times = times;
        req.kind = kind;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_WingUpStage);
    }

    public void ReqSelect(uint stage)
    {
        WingSelectReq req = new WingSelectReq();
        req.stage = stage;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_WingSelect);
    }

    private static void Set(WingGetMsg msg)
    {
        LSingleton<MWing>.Instance.TheEWing = new EWing(msg);
        EActor actor = LSingleton<MRole>.Instance.eActor;
        // A select of 0 clears the pendant. Otherwise the stage row's wing array is indexed by
        // job, which is career minus 1, so career 2 takes wing[1].
        actor.avatar.Pendant.id = msg.select == 0 ? 0 : LSingleton<MCsv>.Instance.Get<ECsvWingStage>(msg.select).wing[actor.job];
    }

    private void OnEnterGame(byte[] data)
    {
        LSingleton<MWing>.Instance.TheEWing = null;
    }

    private void OnGet(byte[] data)
    {
        Set(ProtobufNet.Deserialize<WingGetMsg>(data));
        LSingleton<UIWing>.Instance.Refresh(true);
    }

    private void OnUpLevel(byte[] data)
    {
        WingUpLevelMsg msg = ProtobufNet.Deserialize<WingUpLevelMsg>(data);
        Set(msg.wing);
        LSingleton<UIWing>.Instance.Refresh(msg.results);
    }

    private void OnUpStage(byte[] data)
    {
        WingUpStageMsg msg = ProtobufNet.Deserialize<WingUpStageMsg>(data);
        Set(msg.wing);
        LSingleton<UIWing>.Instance.Refresh(msg.results);
    }
}
