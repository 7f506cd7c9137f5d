/*
 * Runs a rename dialog for a role. Show records the role id, the current name and the career, then
 * builds the window. In the window, a confirm button validates the typed name and sends it through
 * CRole.ReName, and a second button calls CRole.CreateName with the career. RefreshName writes a
 * name into the input and records it as mNameFromServer. An unedited copy of that name skips the
 * ContainSheild check when confirmed.
 */
using UnityEngine;
using System;
using IFUI;

public class UIReRoleName : TipsSingleton<UIReRoleName>
{
    /// <summary>
    /// Resets every field, including the cached input component, so a later Show starts from blank
    /// values and RefreshName does nothing until the UI is built again.
    /// </summary>
    protected override void BeforeDestoryUI()
    {
        mId = 0;
        mLastName = "";
        mCareer = 0;
        mNameFromServer = "";
        mInput = null;
    }
    private int mId = 0;
    private string mLastName = "";
    private int mCareer = 0;

    public void Show(int id, string lastName, int career)
    {
        // Nothing opens when the UISelectedRole window is already destroyed or the id is zero or
        // negative, and the stored fields keep their old values.
        if(UISelectedRole.Instance.IsDestory() || id <= 0) return;
        mId = id;
        mLastName = lastName;
        mCareer = career;
        CreateUI();
    }

    protected override void OnCreateUI()
    {
        FUI.SpriteWithId(WindowParent, 5016, FUIWidget.Pivot.TopLeft,new FVector4(558,400));
        // The tip text is formatted with the name given to Show, so mLastName must be set before
        // CreateUI runs.
        FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("change_name_tips", mLastName), 10102015, FUIWidget.Pivot.Top, new FVector2(-200, 150));
        FUIInput  inputIp        = new FUIInput(WindowParent, 7002, 11102315,LSingleton<MCsv>.Instance.Str("inputName"));
        inputIp.LocalPosition   = new Vector3(0.0f ,26.0f,0.0f);
        inputIp.Label.LocalPosition = new Vector3(10.0f,-5.0f,0.0f);
        // Kept so that OnSureName and RefreshName can read and write the typed text after the
        // window is built.
        mInput               = inputIp.InputComponent;
        BoxCollider collider     = inputIp.AddCollider();
        collider.center         = new Vector3(-37.0f, 0.0f, collider.center.z);
        collider.size = new Vector3(313.0f, 79.0f);
        FUIButton  createNameBtn = FUI.OneSpriteButtonWidthId(inputIp.GameObj, 3064, new FVector4(0, 0, 163, 0));
        // The handler only passes the stored career to CRole.CreateName and does not change the
        // input text itself.
        createNameBtn.AddEvent(FEventType.OnClick, CreateNameOnClick, 0);

        FUIButton  sureBtn = new FUIButton(WindowParent,3072,LSingleton<MCsv>.Instance.Str("change_sure"),11102315);
        sureBtn.LocalPosition = new Vector3(0.0f,-100.0f);
        sureBtn.AddEvent(FEventType.OnPress, OnSureName);
    }

    /// <summary>
    /// A true backArg only plays the UITypeSmall animation. A false one runs the checks in order
    /// (empty, length, characters, shield words), and each failure shows its own error box and
    /// returns before ReName is sent.
    /// </summary>
    private void OnSureName(object ReceiveObj, object Arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            if (mInput != null)
            {
                String tStrName = mInput.text;
                if (tStrName == null || tStrName == "")
                {
                    LSingleton<CMessageCenter>.Instance.ShowErrorBox(-10003);
                    return;
                }
                int result;
                // Elements 0 and 1 are passed to CheckNameLen as its two bounds. Results 1 and -1
                // each map to their own error, and any other result passes.
                uint[] nLen = SdkFunc.Instance.NameLength();
                result = LUtil.CheckNameLen(tStrName, nLen[0], nLen[1]);
                if (result == 1)
                {
                    LSingleton<CMessageCenter>.Instance.ShowErrorBox(-10007);
                    return;
                }
                else if (result == -1)
                {
                    LSingleton<CMessageCenter>.Instance.ShowErrorBox(-10016);
                    return;
                }
                // CheckNameChar may rewrite the name through ref, so on failure the rewritten text
                // is put back into the input before the error shows.
                if (!LUtil.CheckNameChar(ref tStrName))
                {
                    mInput.text = tStrName;
                    LSingleton<CMessageCenter>.Instance.ShowErrorBox(-10008);
                    return;
                }
                // A name equal to the one last given to RefreshName skips the shield check, and
                // any edit to it brings the check back.
                if (tStrName != mNameFromServer)
                {
                    if (LUtil.ContainSheild(tStrName))
                    {
                        LSingleton<CMessageCenter>.Instance.ShowErrorBox(-10027);
                        return;
                    }
                }
                LSingleton<CRole>.Instance.ReName(mId, tStrName);
            }
        }
        else
        {
            FUITool.UIAnimation((ReceiveObj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
    }
    private void CreateNameOnClick(object ReceiveObj, object Arguments, object backArg)
    {
        FUIButton createNameBtn = ReceiveObj as FUIButton;
        FUITool.UIAnimation(createNameBtn.transform, (uint)AnimationClip.UITypeRoleSelect);
        LSingleton<CRole>.Instance.CreateName((uint)mCareer);
    }

    public void RefreshName(string name)
    {
        if (mInput != null)
        {
            mInput.text = name;
            mNameFromServer = name;
        }
    }
    private string mNameFromServer = "";
    private UIInput mInput = null;
}
