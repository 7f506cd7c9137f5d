/// <summary>
/// Base table row: an id plus a column indexer that reads a public field by name through reflection
/// and wraps it in an ECsvCell.
/// </summary>
public class ECsvBase
{
    public uint id;

    public ECsvCell this[string column]
    {
        get { return new ECsvCell(GetType().GetField(column).GetValue(this)); }
    }
}
