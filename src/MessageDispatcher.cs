/*
 * Routes incoming messages by their ushort id to the handlers that each client module registers.
 * RegisteAll asks every module to call Register. Several handlers for the same id chain into one
 * multicast delegate and run in registration order. Dispatch calls them with the raw bytes, or
 * logs a warning if no handler exists for the id.
 */
using System.Collections.Generic;

public class MessageDispatcher : LSingleton<MessageDispatcher>
{
    public delegate void MsgHandler(byte[] data);

    private Dictionary<ushort, MsgHandler> mHandlers = new Dictionary<ushort, MsgHandler>();

    public void RegisteAll()
    {
        LSingleton<CScene>.Instance.Register();
        LSingleton<CGameNetManager>.Instance.Register();
        LSingleton<CRole>.Instance.Register();
        LSingleton<CPackage>.Instance.Register();
        LSingleton<CPata>.Instance.Register();
        LSingleton<CShop>.Instance.Register();
        LSingleton<CSignin>.Instance.Register();
        LSingleton<CGuild>.Instance.Register();
        LSingleton<CSkill>.Instance.Register();
        LSingleton<CHerosoul>.Instance.Register();
        LSingleton<CWing>.Instance.Register();
    }

    public void Register(ushort id, MsgHandler handler)
    {
        MsgHandler old;
        mHandlers.TryGetValue(id, out old);
        // old is null for a new id, and null + handler yields just handler; registering the same
        // handler twice makes it run twice.
        mHandlers[id] = old + handler;
    }

    public void Dispatch(ushort id, byte[] param)
    {
        MsgHandler handler;
        if (mHandlers.TryGetValue(id, out handler))
        {
            handler(param);
        }
        else
        {
            LUtil.LogWarning("No handler for message " + id);
        }
    }
}
