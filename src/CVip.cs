/*
 * Tracks VIP data in MVip. The enter-game reply clears the cached flag and stores both VIP levels,
 * and update messages refresh MVip. VipInfo opens the VIP UI at once when the cache may be used
 * and is filled. Otherwise it requests info and sets mShow, so the next update opens the UI. The
 * taste-VIP end message also updates MVip and opens its own notice UI.
 */
using IFUI;
using Soul;
using SoulProtocol;

public class CVip : LSingleton<CVip>
{
    /// <summary>
    /// Set while a VipInfo request is outstanding. OnVipUpdate clears it and opens the UI once, so
    /// later updates only refresh data.
    /// </summary>
    private bool mShow;

    public void VipInit()
    {
        LSingleton<MCsv>.Instance.GetDict<ECsvVip>(null);
        MessageDispatcher dispatcher = LSingleton<MessageDispatcher>.Instance;
        dispatcher.Register(SMsgDefine.MSG_EnterGame, OnEnterGame);
        dispatcher.Register(SMsgDefine.MSG_VipUpdate, OnVipUpdate);
        dispatcher.Register(SMsgDefine.MSG_TasteVipEnd, OnTasteVipEnd);
    }

    public void VipInfo(bool useCache = true)
    {
        if (useCache && MVip.Instance.mInit)
        {
            UISingleton<UIVip>.Instance.CreateUI();
            return;
        }
        mShow = true;
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_VipInfo, 0);
    }

    public void TasteVip()
    {
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.REQ_TasteVip, 0);
    }

    private void OnEnterGame(byte[] data)
    {
        EnterGameMsg msg = ProtobufNet.Deserialize<EnterGameMsg>(data);
        // Setting mInit to false makes the next VipInfo request fresh data even when useCache is
        // true.
        MVip.Instance.mInit = false;
        MVip.Instance.mLv = msg.viplevel;
        MVip.Instance.mRealLv = msg.vipreallevel;
    }

    private void OnVipUpdate(byte[] data)
    {
        MVip.Instance.Update(ProtobufNet.Deserialize<VipUpdateMsg>(data));
        if (mShow)
        {
            mShow = false;
            UISingleton<UIVip>.Instance.CreateUI();
        }
    }

    private void OnTasteVipEnd(byte[] data)
    {
        MVip.Instance.Update(ProtobufNet.Deserialize<VipUpdateMsg>(data));
        UISingleton<UIVipTasteEnd>.Instance.CreateUI();
    }
}
