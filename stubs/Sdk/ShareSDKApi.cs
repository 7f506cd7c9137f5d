// Stand-in for the ShareSDK wrapper: the component sets its Instance when it wakes; there is no share service to close.
using UnityEngine;

public class ShareSDKApi : MonoBehaviour
{
    public static ShareSDKApi Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void ShareSdkClose()
    {
    }
}
