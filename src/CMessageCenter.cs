/*
 * Shows an error box with text looked up in MCsv. An integer code becomes the key "errorCode" plus
 * the code, so 12 looks up "errorCode12".
 */
using IFUI;

public class CMessageCenter : LSingleton<CMessageCenter>
{
    public void ShowErrorBox(int errorCode)
    {
        ShowErrorBox("errorCode" + errorCode);
    }

    public void ShowErrorBox(string strKey)
    {
        ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(LSingleton<MCsv>.Instance.Str(strKey));
    }
}
