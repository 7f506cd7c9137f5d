/*
 * Asks the gate for the rune list. On reply it replaces MSkill.Runes and updates the rune display
 * in UIRoleSkill_Ex.
 */
using Soul;
using SoulProtocol;

public class CHerosoul : LSingleton<CHerosoul>
{
    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_RuneList, OnRuneList);
    }

    public void RuneList()
    {
        LSingleton<CGateServer>.Instance.RequestT(new RuneListReq(), SMsgDefine.REQ_RuneList);
    }

    private void OnRuneList(byte[] data)
    {
        // The list is cleared before adding, so it holds only the latest reply's runes.
        LSingleton<MSkill>.Instance.Runes.Clear();
        LSingleton<MSkill>.Instance.Runes.AddRange(ProtobufNet.Deserialize<RuneListMsg>(data).runes);
        LSingleton<UIRoleSkill_Ex>.Instance.UpdateRune();
    }
}
