public class MVip : LSingleton<MVip>
{
    public uint mLv
    {
        get { return LSingleton<MRole>.Instance.eActor.viplevel; }
    }
}
