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
        UILabel label = FUITool.PanelBase.GetComponentInChildren<UILabel>();
        Assert.Equal("msg", label.text);
        Assert.Same(UIHintWindow.Instance, FUIManage.mLastError);

        Assert.True(UICamera.Click(FUITool.PanelBase.GetComponentInChildren<BoxCollider>().gameObject));

        Assert.Equal(new[] { new object[] { 7, true }, new object[] { 7, false } }, ok);
        Assert.False(cancelled);
        Assert.False(UIHintWindow.Instance.IsActive);
    }

    [Fact]
    public void AudioSwitchesAreKeptInPlayerPrefs()
    {
        LSingleton<CAudio>.Instance.OpenMusic(false);
        LSingleton<CAudio>.Instance.OpenVoice(true);

        Assert.False(new CAudio().IsMusicOn());
        Assert.True(new CAudio().IsVoiceOn());
        Assert.Equal(1, PlayerPrefs.GetInt("musicOff"));
        LSingleton<CAudio>.Instance.OpenMusic(true);
        Assert.True(LSingleton<CAudio>.Instance.IsMusicOn());
    }
}
