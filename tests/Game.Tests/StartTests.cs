/*
 * Drives the hint window through one click. Creating it with a message, an OK handler, the
 * argument 7 and a cancel handler should show the message and record the window as
 * FUIManage.mLastError. Clicking its collider should then close it.
 */
using System.Collections.Generic;
using IFUI;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void HintWindowOkCallsHandlerOnPressAndReleaseThenCloses()
    {
        List<object[]> ok = new List<object[]>();
        bool cancelled = false;
        UIHintWindow.Instance.CreateHintWindow("msg", (s, a, p) => ok.Add(new[] { a, p }), 7, (s, a, p) => cancelled = true);
        GameObject window = GameObject.Find("UIHintWindow");
        UILabel label = window.GetComponentInChildren<UILabel>();
        Assert.Equal("msg", label.text);
        Assert.Same(UIHintWindow.Instance, FUIManage.mLastError);

        Assert.True(UICamera.Click(window.GetComponentInChildren<BoxCollider>().gameObject));

        // A single click reaches the OK handler twice, once for the press and once for the
        // release, and both calls carry 7.
        Assert.Equal(new[] { new object[] { 7, true }, new object[] { 7, false } }, ok);
        Assert.False(cancelled);
        Assert.False(UIHintWindow.Instance.IsActive);
    }
}
