/// <summary>
/// Owning an item means the package holds more than zero of it.
/// </summary>
public class MFashion : LSingleton<MFashion>
{
    public bool Have(uint itemId)
    {
        return LSingleton<CPackage>.Instance.GetItemNum((int)itemId) > 0;
    }
}
