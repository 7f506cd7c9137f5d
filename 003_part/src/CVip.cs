public class CVip : LSingleton<CVip>
{
    public void VipInit()
    {
        LSingleton<MCsv>.Instance.GetDict<ECsvVip>(null);
    }
}
