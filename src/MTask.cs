/// <summary>
/// A function is open when its ECsvFunction row exists and the role's level reaches that row's
/// level.
/// </summary>
public enum EFunction
{
    Signin = 601,
}

public class MTask : LSingleton<MTask>
{
    public bool FuncIsOpen(EFunction f)
    {
        ECsvFunction row;
        return LSingleton<MCsv>.Instance.TryGetValue((uint)f, out row) && LSingleton<MRole>.Instance.eActor.level >= row.level;
    }
}
