/// <summary>
/// Platform kinds with the explicit values 1 and 2, so the value 0 names no member.
/// </summary>
public enum TxPlatformType
{
    QQ = 1,
    WX = 2,
}
