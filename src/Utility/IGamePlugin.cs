/*
 * Plugin base: Start(flag) does nothing unless overridden; IsReload is shared static.
 */
namespace Utility
{
    public class IGamePlugin
    {
        public static bool IsReload = false;

        public virtual void Start(int flag)
        {
        }
    }
}
