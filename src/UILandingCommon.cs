/*
 * Argument types and a press handler for switching login panels. changePanelOnPress, bound to a
 * button, builds the next panel and then removes the current one.
 */
using UnityEngine;

public static class UILandingCommon
{
    public delegate void PanelHandle();

    public class UILoginArg
    {
        public UIInput accountInput;
        public UIInput pwdInput;
        public PanelHandle destroyPanelHandle;
    }

    public class UIChangePanelArg
    {
        public delegate void PanelHandle();

        public PanelHandle createPanelHandle;
        public PanelHandle destroyPanelHandle;
    }

    public class UILandingLogic
    {
        public static void changePanelOnPress(object receiveObj, object arguments, object backArg)
        {
            UIChangePanelArg arg = arguments as UIChangePanelArg;
            // This acts only on release (backArg false) and ignores any other argument type;
            // create runs before destroy, and both handlers must be set.
            if (!(bool)backArg && arg != null)
            {
                arg.createPanelHandle();
                arg.destroyPanelHandle();
            }
        }
    }
}
