/// <summary>
/// Scene table row whose name CScene passes to MScene when transferring.
/// </summary>
public class ECsvScene : ECsvBase
{
    public string name;
}
