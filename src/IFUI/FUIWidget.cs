/*
 * Derives FUIWidget from UIWidget without adding any members.
 */
namespace IFUI
{
    public class FUIWidget : UIWidget
    {
    }
}
