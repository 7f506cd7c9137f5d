/*
 * Resource display. For each requested type it places a button showing the player's amount from
 * MRole, updates the text on every update event, and for gold it opens the buy-gold request when
 * clicked.
 */
using IFUI;
using UnityEngine;

public class UIRes
{
    public enum EN_RES_TYPE
    {
        GOLD,
        DIA,
    }

    public UIRes(GameObject parent, EN_RES_TYPE[] types, Vector2 pos)
    {
        for (int i = 0; i < types.Length; i++)
        {
            EN_RES_TYPE type = types[i];
            // The sprite id is 3021 plus the enum value, so GOLD uses 3021 and DIA uses 3022.
            FUIButton res = new FUIButton(parent, 3021 + (int)type, Amount(type), 10102315);
            // Buttons are placed 180 units apart from pos, in array order.
            res.LocalPosition = new Vector3(pos.x + i * 180, pos.y, 0);
            // type and res are declared inside the loop, so each closure updates its own button
            // with its own resource.
            res.AddEvent(FEventType.OnUpdate, delegate { res.Text = Amount(type); });
            if (type == EN_RES_TYPE.GOLD)
            {
                res.AddEvent(FEventType.OnClick, delegate { CShop.Instance.ReqGetBuyGold(); });
            }
        }
    }

    private static string Amount(EN_RES_TYPE type)
    {
        EEconomy economy = LSingleton<MRole>.Instance.eEconomy;
        // Any type other than GOLD falls through to the diamond amount.
        return (type == EN_RES_TYPE.GOLD ? economy.gold : economy.diamond).ToString();
    }
}
