/*
 * Singleton base that marks its panels with the Tips panel type.
 */
namespace IFUI
{
    public class TipsSingleton<T> : UISingleton<T> where T : FUIManage, new()
    {
        public TipsSingleton()
        {
            PanType = PanelType.Tips;
        }
    }
}
