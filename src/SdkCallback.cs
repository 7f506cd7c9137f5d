/*
 * Receives string messages by method name on the SdkCallback object that SdkFunc creates, and
 * forwards them to init, login, logout and inherit-login handling.
 */
using UnityEngine;

public class SdkCallback : MonoBehaviour
{
    void OnInit(string arg)
    {
        SdkFunc.Instance.OnInit();
    }

    void OnLogin(string arg)
    {
        // The second part is optional; without a '|' an empty string is passed in its place.
        string[] parts = arg.Split('|');
        LSingleton<CCenterServer>.Instance.SdkLogin(parts[0], parts.Length > 1 ? parts[1] : "");
    }

    void OnLogOut(string arg)
    {
        SdkFunc.Instance.OnLogOut();
    }

    void OnInheritCode(string code)
    {
        UIInheritLogin.Instance.SetFaXingCode(code);
    }

    void OnImgCode(string image)
    {
        // Text that is not valid base64 throws FormatException here.
        UIInheritLogin.Instance.RefreshImg(System.Convert.FromBase64String(image));
    }
}
