/*
 * Creates one shared T the first time Instance is read, and tags each manager it constructs as a
 * UI panel; subclasses then overwrite that tag.
 */
namespace IFUI
{
    public class UISingleton<T> : FUIManage where T : FUIManage, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }

        public UISingleton()
        {
            PanType = PanelType.UI;
        }
    }
}
