/// <summary>
/// Parses one "id:count" text entry, so "12:3" gives Id 12 and Num 3.
/// </summary>
public class ECsvWItems
{
    public uint Id;
    public int Num;

    public ECsvWItems(string text)
    {
        string[] parts = text.Split(':');
        Id = uint.Parse(parts[0]);
        Num = int.Parse(parts[1]);
    }
}
