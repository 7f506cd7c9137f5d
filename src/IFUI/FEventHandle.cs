/*
 * Event callback signature: receiving widget, event argument, extra argument.
 */
namespace IFUI
{
    public delegate void FEventHandle(object receiveObj, object arguments, object backArg);
}
