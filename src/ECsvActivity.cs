/// <summary>
/// Table row carrying an activity's name and description text.
/// </summary>
public class ECsvActivity : ECsvBase
{
    public string name, desc;
}
