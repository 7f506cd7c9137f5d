namespace IFUI
{
    public class TipsSingleton<T> : FUIManage where T : FUIManage, new()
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

        public TipsSingleton()
        {
            PanType = PanelType.Tips;
        }
    }
}
