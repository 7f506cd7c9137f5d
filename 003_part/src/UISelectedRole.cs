using IFUI;

public class UISelectedRole : UISingleton<UISelectedRole>
{
    public bool IsDestory()
    {
        return !IsActive;
    }
}
