/// <summary>
/// Wraps one column value. ToInt converts it with Convert.ToInt32, and ToString returns empty text
/// for null.
/// </summary>
public class ECsvCell
{
    private object mValue;

    public ECsvCell(object value)
    {
        mValue = value;
    }

    public int ToInt()
    {
        return System.Convert.ToInt32(mValue);
    }

    public override string ToString()
    {
        return mValue == null ? "" : mValue.ToString();
    }
}
