/// <summary>
/// Table row carrying a single word string.
/// </summary>
public class ECsvWord : ECsvBase
{
    public string word;
}
