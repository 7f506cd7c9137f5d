/// <summary>
/// Server list entry: id, merge id, title and open flag.
/// </summary>
public class EServerInfo
{
    public int id;
    public uint merge_id;
    public string title;
    public bool open;
}
