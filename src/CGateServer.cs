/*
 * Wraps the gate socket and one shared reply deadline. mWaitUntil is -1 when no wait is pending.
 * TimeOutTick, when polled, closes the connection and asks for relogin once the deadline passes.
 */
using IFUI;
using LNNet;
using UnityEngine;

public class CGateServer : LSingleton<CGateServer>
{
    private const float DefaultTimeOut = 10f;

    private LNSocket mSocket = new LNSocket();
    private float mWaitUntil = -1;

    public bool IsConnected
    {
        get { return mSocket.Connected; }
    }

    public void Connect(string ip, int port)
    {
        // Close runs first, so any previous connection and pending deadline are dropped.
        Close();
        mSocket.Connect(ip, port, Main.MsgProducerEx);
    }

    public void RequestT<T>(T msg, ushort msgId)
    {
        Request(ProtobufNet.Serialize(msg), msgId, 0);
    }

    public void Request(byte[] body, ushort msgId, int timeOut)
    {
        if (!IsConnected)
        {
            LUtil.LogError("gate not connected, request " + msgId + " dropped");
            return;
        }
        if (mWaitUntil < 0)
        {
            // A deadline is set only when none is pending, so later requests never extend it. For
            // example, a request at 100 s sets 110 s, and another at 105 s keeps 110 s. Revive and
            // Close clear it.
            mWaitUntil = Time.realtimeSinceStartup + (timeOut > 0 ? timeOut : DefaultTimeOut);
        }
        // A null body is sent as an empty array.
        mSocket.Send(msgId, body ?? new byte[0]);
    }

    public void Revive()
    {
        mWaitUntil = -1;
    }

    public void TimeOutTick()
    {
        // After the deadline the socket is closed first, then the relogin dialog opens with a
        // delay-error reason.
        if (mWaitUntil >= 0 && Time.realtimeSinceStartup > mWaitUntil)
        {
            Close();
            ErrorSingleton<UIRelogin>.Instance.Relogin(true, UIRelogin.Why.DelayError, "");
        }
    }

    public void Close()
    {
        mWaitUntil = -1;
        mSocket.Close();
    }
}
