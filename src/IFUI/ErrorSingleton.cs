/*
 * Singleton UI base whose panels are placed on the Error layer.
 */
namespace IFUI
{
    public class ErrorSingleton<T> : UISingleton<T> where T : FUIManage, new()
    {
        public ErrorSingleton()
        {
            PanType = PanelType.Error;
        }
    }
}
