/*
 * Singleton base that marks its panels with the Main panel type.
 */
namespace IFUI
{
    public class MainSingleton<T> : UISingleton<T> where T : FUIManage, new()
    {
        public MainSingleton()
        {
            PanType = PanelType.Main;
        }
    }
}
