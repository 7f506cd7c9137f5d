/*
 * Server-picking window for the current page of the MCenterServer list, with server buttons in two
 * columns plus previous and next page buttons. Picking a server stores it, closes this window and
 * notifies UILogin.
 */
using IFUI;
using UnityEngine;

public class UISelectedServer : UISingleton<UISelectedServer>
{
    public int currentPage;

    protected override void OnCreateUI()
    {
        MCenterServer center = LSingleton<MCenterServer>.Instance;
        currentPage = center.page;
        FUI.Label(Top, MCsv.Instance.Str("click_server"), 13102315, UIWidget.Pivot.Top, new FVector2(0, -40));
        for (int i = 0; i < center.servers.Count; i++)
        {
            EServerInfo server = center.servers[i];
            FUIButton button = new FUIButton(Center, 7044, server.title, 11101514);
            // Even indexes go left at -220 and odd ones right at 220, and each pair is one row 80
            // units lower: server 3 lands at (220, 120).
            button.LocalPosition = new Vector3(i % 2 == 0 ? -220 : 220, 200 - i / 2 * 80, 0);
            button.AddEvent(FEventType.OnPress, OnSelect, server);
        }
        if (currentPage > 0)
        {
            // Each page button carries its target page number. OnPage only requests that page from
            // CCenterServer and does not rebuild this window itself.
            new FUIButton(Bottom, 7049, "<", 11101514).AddEvent(FEventType.OnPress, OnPage, currentPage - 1);
        }
        if (currentPage + 1 < center.pageCount)
        {
            FUIButton next = new FUIButton(Bottom, 7049, ">", 11101514);
            next.LocalPosition = new Vector3(200, 0, 0);
            next.AddEvent(FEventType.OnPress, OnPage, currentPage + 1);
        }
    }

    private void OnSelect(object receiveObj, object arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            LSingleton<MCenterServer>.Instance.SetCurServerInfo((EServerInfo)arguments);
            DestoryUI();
            UILogin.Instance.OnChangeCurServer();
        }
    }

    private void OnPage(object receiveObj, object arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            LSingleton<CCenterServer>.Instance.GetServerList((int)arguments);
        }
    }
}
