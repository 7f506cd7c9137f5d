using SoulProtocol;
using UnityEngine;

public class CGameNetManager : LSingleton<CGameNetManager>
{
    private const float HeartBeatInterval = 30f;

    private float mLastHeartBeat;
    public long ServerTime;

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_HeartBeat, OnHeartBeat);
    }

    public void HeartBeat()
    {
        if (LSingleton<CGateServer>.Instance.IsConnected && Time.realtimeSinceStartup - mLastHeartBeat > HeartBeatInterval)
        {
            mLastHeartBeat = Time.realtimeSinceStartup;
            LSingleton<CGateServer>.Instance.RequestT(new HeartBeatReq(), SMsgDefine.REQ_HeartBeat);
        }
    }

    public void RefeshHearBeatTime()
    {
        mLastHeartBeat = Time.realtimeSinceStartup;
    }

    public void ReviveNet()
    {
        LSingleton<CGateServer>.Instance.Revive();
    }

    private void OnHeartBeat(byte[] data)
    {
        ServerTime = ProtobufNet.Deserialize<HeartBeatMsg>(data).time;
    }
}
