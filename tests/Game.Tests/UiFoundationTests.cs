/*
 * Tests the shared UI layer: windows built through UISingleton, button press events, the loading
 * icon, the DrakArea material and the LOD setting. A small TestWindow gives one button and one
 * label to check creation, event dispatch and destruction. The assembly-wide attribute stops any
 * tests from running in parallel, because they share singletons and scene state.
 */
using System.Collections.Generic;
using IFUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UiFoundationTests
{
    /// <summary>
    /// A minimal window. OnCreateUI runs on CreateUI and puts a button on WindowParent and a label
    /// on Center.
    /// </summary>
    public class TestWindow : UISingleton<TestWindow>
    {
        public FUIButton button;
        public FUILabel label;

        protected override void OnCreateUI()
        {
            button = new FUIButton(WindowParent, 3072, "ok", 11102315);
            label = new FUILabel(Center, "title", 12102315);
        }
    }

    private static bool IsUnder(GameObject go, GameObject root)
    {
        // Walks up the parent chain from go and returns true only if root is reached before the
        // top.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t.gameObject == root)
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void CreateUIBuildsWidgetsUnderUIRootAndDestoryUIRemovesThem()
    {
        TestWindow window = TestWindow.Instance;
        window.CreateUI();
        GameObject button = window.button.GameObj;
        Assert.True(window.IsActive);
        Assert.Same(window, FUIManage.mLastUI);
        Assert.True(IsUnder(button, FUITool.PanelBase));
        Assert.True(IsUnder(window.label.GameObj, FUITool.PanelBase));

        window.DestoryUI();

        Assert.False(window.IsActive);
        Assert.NotSame(window, FUIManage.mLastUI);
        // Unity's == treats a destroyed object as null, so this shows that DestoryUI destroyed the
        // button's GameObject.
        Assert.True(button == null);
    }

    [Fact]
    public void ClickOnButtonCallsHandlerWithArgumentAndPressTrueThenFalse()
    {
        TestWindow window = TestWindow.Instance;
        window.CreateUI();
        List<object[]> calls = new List<object[]>();
        // The handler gets the button as sender, the "arg" given here, and the press flag.
        window.button.AddEvent(FEventType.OnPress, (sender, arg, press) => calls.Add(new[] { sender, arg, press }), "arg");

        Assert.True(UICamera.Click(window.button.GameObj));

        Assert.Equal(2, calls.Count);
        Assert.Equal(new object[] { window.button, "arg", true }, calls[0]);
        Assert.Equal(new object[] { window.button, "arg", false }, calls[1]);
        window.DestoryUI();
    }

    private static bool Waiting()
    {
        // Returns true while any texture under PanelBase shows "Loading_juhua_000".
        foreach (UITexture texture in GameFixture.All<UITexture>("PanelBase"))
        {
            if (texture.mainTexture.name == "Loading_juhua_000")
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void MomentLoadShowsIconUntilPerFrameCallAfterItsTime()
    {
        UIMomentLoad.Instance.Create(1f);
        Assert.True(Waiting());

        // OnUpdate is called by hand after each frame. The icon stays after the 0.5 frame and is
        // gone after the 1f frame.
        Engine.RunFrame(0.5f);
        LSingleton<UIMomentLoad>.Instance.OnUpdate();
        Assert.True(Waiting());

        Engine.RunFrame(1f);
        LSingleton<UIMomentLoad>.Instance.OnUpdate();
        Assert.False(Waiting());
    }

    [Fact]
    public void DrakAreaInitSetsOpaqueAndPointsOnMaterial()
    {
        DrakArea area = new GameObject("drak").AddComponent<DrakArea>();
        area.showMaterial = new Material(Shader.Find("DrakArea"));

        area.Init(0.6f, UIAnchor.Side.BottomLeft, new Vector3(100f, 50f, 0f), new Vector3(200f, 80f, 8f));

        Assert.Equal(0.6f, area.showMaterial.GetFloat("_Opaque"));
        // The expected values are given as fractions of 4096. Opaque is passed to _Opaque
        // unchanged.
        Assert.Equal(new Vector4(1508f / 4096f, 1738f / 4096f, 0f, 0f), area.showMaterial.GetVector("_A"));
        Assert.Equal(new Vector4(1608f / 4096f, 1768f / 4096f, 8f / 4096f, 16f / 4096f), area.showMaterial.GetVector("_B"));
        Object.DestroyImmediate(area.gameObject);
    }

    [Fact]
    public void SetLodLevelSetsLodValAndShaderLod()
    {
        // LOW is expected to set both LodVal and Shader.globalMaximumLOD to 200.
        CSetting.Instance.SetLodLevel(CSetting.EN_LOD.LOW);

        Assert.Equal(200, CSetting.Instance.LodVal);
        Assert.Equal(200, Shader.globalMaximumLOD);
    }
}
