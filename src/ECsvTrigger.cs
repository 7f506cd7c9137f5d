/// <summary>
/// Trigger row; CTrigger compares its type and param with each request.
/// </summary>
public class ECsvTrigger : ECsvBase
{
    public int type;
    public int param;
}
