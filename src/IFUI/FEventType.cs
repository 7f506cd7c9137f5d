/*
 * Kinds of input or per-frame events a widget handler can subscribe to.
 */
namespace IFUI
{
    public enum FEventType
    {
        OnClick,
        OnPress,
        OnDrag,
        OnUpdate,
    }
}
