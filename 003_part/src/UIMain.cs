using IFUI;

public class UIMain : MainSingleton<UIMain>
{
    public bool RealActive
    {
        set
        {
            if (WindowParent != null)
            {
                WindowParent.SetActive(value);
            }
        }
    }
}
