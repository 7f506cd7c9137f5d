using IFUI;

public class UIActivity : UISingleton<UIActivity>
{
    public int ChooseId;
    public bool canNotToShop;
    public FUIScrollGroup baseScroll;
}
