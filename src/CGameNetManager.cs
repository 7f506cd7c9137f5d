/*
 * Handles heartbeat and error messages from the gate. Register hooks up the reply handlers. Each
 * call to HeartBeat sends a request if the gate is connected and more than 30 s of real time have
 * passed since the last one. Heartbeat replies update ServerTime, and error messages open a
 * message box.
 */
using IFUI;
using Soul;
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
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Error, OnError);
    }

    public void HeartBeat()
    {
        // mLastHeartBeat starts at 0, so the first send happens on the first call after 30 s of
        // app time. RefeshHearBeatTime restarts the interval without sending.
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

    private void OnError(byte[] data)
    {
        // The error text comes from the deserialized ErrorMsg. Closing the box with a false result
        // destroys it.
        ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(ProtobufNet.Deserialize<ErrorMsg>(data).errorStr, OnCloseError);
    }

    private void OnCloseError(object receiveObj, object arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        }
    }

    private void OnHeartBeat(byte[] data)
    {
        // ServerTime holds the time carried by the latest heartbeat reply.
        ServerTime = ProtobufNet.Deserialize<HeartBeatMsg>(data).time;
    }
}
