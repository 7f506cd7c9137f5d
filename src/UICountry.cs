/*
 * Shows a region picker with one button per configured entry and stores the confirmed choice in
 * PlayerPrefs under "country". Picking a button passes its index to a hint window and closes the
 * picker. The index is saved only if the hint's callback reports a press.
 */
using IFUI;
using UnityEngine;

public class UICountry : UISingleton<UICountry>
{
    protected override void OnCreateUI()
    {
        FUISprite nBackSprite = FUISprite.Create(Center, 5009, UIWidget.Pivot.Center, new FVector2(0f, 50f));
        nBackSprite.LocalScal = new Vector3(400f, 500f);

        FUIButton nCloseBtn = new FUIButton(Center, 3222, "", -1);
        nCloseBtn.LocalPosition = new Vector3(167f, 259f);
        nCloseBtn.AddEvent(FEventType.OnPress, OnClose);

        // The count and each button label come from AppConf.ConfJson, so the keys
        // "countryselectCount" and "country0", "country1" and so on must exist.
        for (int index = 0; index < (int)AppConf.ConfJson["countryselectCount"]; index++)
        {
            FUIButton nCountryBtn = new FUIButton(Center, 7044, AppConf.ConfJson["country" + index].ToString(), 11101514);
            // Buttons step 80 units downward from y = 120, so index 2 sits at y = -40.
            nCountryBtn.LocalPosition = new Vector3(0f, 120f - 80*index);
            nCountryBtn.LocalScal = new Vector3(360f, 70f);
            nCountryBtn.AddEvent(FEventType.OnClick, OnSet, index);
            // Marks the button that matches the saved index; with no saved key, no button is
            // marked.
            if (PlayerPrefs.HasKey("country")&&PlayerPrefs.GetInt("country") == index)
            {
                FUI.SpriteWithId(nCountryBtn.GameObj, 3158, UIWidget.Pivot.CenterRight, new FVector4(50f,50f,114f,0));
            }

            
        }
        string describe = LSingleton<MCsv>.Instance.Str("GM_Describe", null);
        FUILabel titleLabel = new FUILabel(Center, AppConf.ConfJson["countryselect"].ToString(), 12101610,null, UIWidget.Pivot.Center);
        titleLabel.LocalPosition = new Vector3(0f, 200f);
    }

    public void OnSet(object obj, object args, object backargs)
    {
        int index = (int)args;
        
        // A confirmation appears when no region or a different one was saved before; picking the
        // saved region writes nothing.
        if (!PlayerPrefs.HasKey("country")|| PlayerPrefs.GetInt("country") != index)
        {
            ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(LSingleton<MCsv>.Instance.Str("selCountry", null),
            OnOKButton, index);
        }
        DestoryUI();
    }
     
    private void OnOKButton(object obj, object args, object isPress)
    {
        int index = (int)args;
        if ((bool)isPress)
        {
            PlayerPrefs.SetInt("country", index);
        }
    }

    /// <summary>
    /// Acts only on the callback whose bool argument is false.
    /// </summary>
    private void OnClose(object ReceiveObj, object Arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            DestoryUI();
        }
    }



}
