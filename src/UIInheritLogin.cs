/*
 * Builds a window with two input fields, a code image, confirm, cancel and refresh buttons, a logo
 * and a scrolling notice, and forwards the entered codes to AndroidSdk. The public isFaxing flag
 * switches between two modes, so callers set it before CreateUI. OnCreateUI reads it for
 * placeholders, the confirm label and the notice; OnInheritLoginPress reads it to pick the SDK
 * call; BeforeDestoryUI reads it to decide whether to return to UILogin. RefreshImg replaces the
 * image and SetFaXingCode fills the second field.
 */
using IFUI;
using UnityEngine;

public class UIInheritLogin : UISingleton<UIInheritLogin>
{
    private FUIInput accountIp;
    private FUIInput pwdIp;

    //img
    private FUISprite imgSprite;

    //是否是发行
    public bool isFaxing = false;

    protected override void OnCreateUI()
    {
        FUI.SpriteWithId(WindowParent, 7030, UIWidget.Pivot.Center, new FVector4(1000f, 720f, -20f, 0f));
        GameObject accountRoot = FUITool.AddEmptyObject(WindowParent, "account");
        GameObject passwordRoot = FUITool.AddEmptyObject(WindowParent, "password");

        // Reused as the placeholder for each field and then as the confirm label.
        string txtStr = string.Empty;
        FUISprite nInputBgSp = FUISprite.Create(accountRoot, 7002, new FVector2(-180f, 60f), UIWidget.Pivot.Center);
        nInputBgSp.LocalScal = new Vector3(500, 80, 0);

        txtStr = "認証コードを入力してください";
        accountIp = new FUIInput(accountRoot, 12102315, new Vector3(500f, 30), txtStr);
        accountIp.LocalPosition = new Vector3(-150f, 60f, 0f);
        // Input caps are 15 characters for the first field and 20 for the second.
        accountIp.InputComponent.maxChars = 15;
        accountIp.Label.MaxWidth = 500;

        FUISprite nInput1BgSp = FUISprite.Create(passwordRoot, 7002, new FVector2(-180f, -30), UIWidget.Pivot.Center);
        nInput1BgSp.LocalScal = new Vector3(500, 80, 0);
        
        // With isFaxing set, the second field has no placeholder and is filled through
        // SetFaXingCode.
        if (isFaxing) txtStr = "";
        else txtStr = "引き継ぎIDを入力してください";
        pwdIp = new FUIInput(passwordRoot, 12102315, new Vector3(500f, 30), txtStr);
        pwdIp.LocalPosition = new Vector3(-150f, -30f, 0f);
        pwdIp.InputComponent.maxChars = 20;
        pwdIp.Label.MaxWidth = 500;
       if (isFaxing) txtStr = "発行";
        else txtStr = "確認";
        FUIButton confirmBtn = new FUIButton(WindowParent, 7059, txtStr, 12102315);
        confirmBtn.LocalPosition = new Vector3(250f, 20f, 0f);
        confirmBtn.AddEvent(FEventType.OnClick, OnInheritLoginPress);

        FUIButton cancelBtn = new FUIButton(WindowParent, 7059, "キャンセル", 12102315);
        cancelBtn.LocalPosition = new Vector3(250f, -80f, 0f);
        cancelBtn.AddEvent(FEventType.OnClick, OnClose);

        FUIButton refreshBtn = new FUIButton(WindowParent, 7059, "更新", 12102315);
        refreshBtn.LocalPosition = new Vector3(250f, 160f, 0f);
        refreshBtn.AddEvent(FEventType.OnClick, OnRefreshImgPress);


        // A missing logo texture is logged, and the window is built without it.
        Texture t = AppConf.LogoTexture as Texture;
        if (t == null)
        {
            LUtil.LogError("Error logo");
        }
        else
        {
            FUISprite logoSprite = FUISprite.Create(WindowParent, t);
            if (logoSprite != null)
            {
                logoSprite.LocalScal = new Vector3(400, 200, 1);
                logoSprite.LocalPosition = new Vector3(0f, 290, 0f);
            }
        }

        string strRule = string.Empty;
        if (isFaxing)
            strRule = faxingRule;
        else
            strRule = jichengRule;
        ;
        FUIScrollGroup scroll = new FUIScrollGroup(WindowParent, new Vector2(0f, -220), new Vector4(0, 0, 1040, 200),
            new Vector2(1, 1), FUIScrollGroup.STYLE.VERTICLE, true);
        // The label's 1000-unit width fits inside the 1040-unit-wide scroll area it is parented
        // to.
        FUILabel label = new FUILabel(scroll.GameObj, strRule, 10102315, new FVector2(-500f, 100), UIWidget.Pivot.TopLeft);
        label.MaxWidth = 1000;
        RefreshImg(null);

        // Requested on every open, unlike the refresh button, which asks for a new code only when
        // SConfig.IsJP() is true.
        LSingleton<AndroidSdk>.Instance.RefreshImgCode();
    }

    /// <summary>
    /// Fills the second field, whose placeholder is empty when isFaxing is set.
    /// </summary>
    public void SetFaXingCode(string code)
    {
        pwdIp.text = code;
    }

    public void RefreshImg(byte[] data)
    {
        // Destroys the previous sprite first, so repeated calls replace the image instead of
        // stacking copies in the same spot.
        if (imgSprite != null) imgSprite.Destroy();
        Texture2D t = new Texture2D(150, 50);
        t.LoadImage(data);
        imgSprite = FUISprite.Create(WindowParent, t);
        if (imgSprite != null)
        {
            imgSprite.LocalScal = new Vector3(300, 80, 1);
            imgSprite.LocalPosition = new Vector3(-50f, 160, 0f);
        }
    }


    protected override void BeforeDestoryUI()
    {
        // Only the mode with isFaxing false sets mIsPlayerClose and names UILogin as the window to
        // return to; the other mode closes without either.
        if (!isFaxing)
        {
            mIsPlayerClose = true;
            SetJumpBackUI(UISingleton<UILogin>.Instance);
        }
    }

    private void OnClose(object ReceiveObj, object Arguments, object BackArg)
    {
        FUIButton btn = (FUIButton)ReceiveObj;
        FUITool.UIAnimation(btn.transform, (uint)AnimationClip.UITypeSmall);
        DestoryUI();
    }

    private void OnRefreshImgPress(object ReceiveObj, object Arguments, object BackArg)
    {
        FUIButton btn = (FUIButton)ReceiveObj;
        FUITool.UIAnimation(btn.transform, (uint)AnimationClip.UITypeSmall);
        if ( SConfig.IsJP())
        {
            LSingleton<AndroidSdk>.Instance.RefreshImgCode();
        }
    }

    private void OnInheritLoginPress(object ReceiveObj, object Arguments, object BackArg)
    {
        FUIButton btn = (FUIButton)ReceiveObj;
        FUITool.UIAnimation(btn.transform, (uint)AnimationClip.UITypeSmall);
        // Outside SConfig.IsJP(), the button plays its animation and sends nothing.
        if (SConfig.IsJP())
        {
            // With isFaxing set, only the first field is sent; otherwise both fields go to
            // SetInheritFunc.
            if (isFaxing)
            {
                LSingleton<AndroidSdk>.Instance.GetInheritFunc(accountIp.text);
            }
            else
            {
                LSingleton<AndroidSdk>.Instance.SetInheritFunc(accountIp.text, pwdIp.text);
            }
        }
    }

    
    //注意事項
    private string faxingRule =
        "注意事項"+
        "\n1.認証コードを正確に入力してください。入力後、発行ボタンをクリックすると引き継ぎIDが発行されます。" +
        "\n2.すべてのゲームデータ（全サーバー）が新しい端末に引き継がれます。" +
        "\n3.OSの異なる端末（iOS/Android）でゲームデータを引き継ぐことも可能です。" +
        "\n4.引き継ぎIDは、忘れないようスクリーンショットやメモ等で保存しておくことをお勧めします。" +
        "\n5.既に本ゲームをプレイしたことのある端末に、別の端末のゲームデータを引き継ぐと、元のゲームデータは上書きされます。"+
        "\n6.引き継ぎIDの有効時間は15分間です。15分間以内に引き継ぎをしなかった場合は、ID再発行となります。"+
        "\n7.引き継ぎIDは1回のみ使用できます、使用済みの引き継ぎIDは無効になります"+
        "\n8.引き継ぎIDを紛失した場合や、引き継ぎ操作中にエラーが発生した場合は、サポート（support@game-help.example）までご連絡ください。"+"\n9.データ引き継ぎ作業は6時間以上間隔を空ける必要があります。"
            ;

    /// <summary>
    /// Notice shown when isFaxing is false; faxingRule is shown otherwise.
    /// </summary>
    private string jichengRule =
        "注意事項" +
        "\n1．全サーバーのゲームデータ（全サーバー）がこの端末に引き継がれます。 " +
        "\n2．引き継ぎIDは発行から15分間有効です。" +
        "\n3．この端末で本ゲームをプレーしたことがある場合、ゲームデータを引き継ぐと、既にあるデータ（全サーバー）は消失します。"+
        "\n4．引継ぎ操作は同じネットワーク環境で行って下さい（例：同じWi-Fi） "+
        "\n5．新しい端末で引継ぎが終了したら再度ログインし直すと、新しい端末へのキャラクターデータ引継ぎが完成となります。 "+
        "\n6．ゲームデータが消失したりゲームデータ引き継ぎ中にエラーが発生した場合、サポート（support@game-help.example）まで御連絡ください。"+
        "\n7．データ引き継ぎ作業は6時間以上間隔を空ける必要があります。"
        ;
}
