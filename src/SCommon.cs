/*
 * Shared enums for money, career and attributes, plus a combat-power formula and a currency check
 * that shows an error tip when funds are short.
 */
using IFUI;
using UnityEngine;

public static class SCommon
{
    public enum Money
    {
        gold,
        diamond,
        credit,
        achievement,
        integral,
    }

    public enum Career
    {
        Warrior = 1,
        Mage = 2,
        Assassin = 3,
    }

    public enum Attr
    {
        hp,
        attack,
        defense,
        magicAttack,
        magicDefense,
        hit,
        dodge,
        crit,
        critResist,
        block,
        pierce,
        speed,
        hpRegen,
        heal,
        damageUp,
        damageDown,
        luck,
    }

    public static readonly int[] EQUIPMENT_BOTTOM = { 5003, 5005, 5007, 5009, 5010 };

    /// <summary>
    /// One weight per Attr entry, in enum order; both hold 17 items, and the loop stops at the
    /// shorter of this and attrs.
    /// </summary>
    private static readonly float[] CombatWeights = { 0.2f, 2f, 1.5f, 2f, 1.5f, 1f, 1f, 1.2f, 1.2f, 1f, 1f, 0.5f, 0.5f, 0.5f, 3f, 3f, 0.5f };

    public static int CalcCombat(Career career, float[] attrs)
    {
        float combat = 0f;
        for (int i = 0; i < attrs.Length && i < CombatWeights.Length; i++)
        {
            // Mages skip attack and everyone else skips magicAttack. A Warrior with hp 100, attack
            // 50, defense 20 and magicAttack 30 scores 20+100+30 = 150; a Mage with the same
            // values scores 20+30+60 = 110, truncated to int.
            bool unused = career == Career.Mage ? i == (int)Attr.attack : i == (int)Attr.magicAttack;
            if (!unused)
            {
                combat += attrs[i] * CombatWeights[i];
            }
        }
        return (int)combat;
    }

    public static bool MoneyCostEnough(Money kind, int cost)
    {
        EEconomy economy = LSingleton<MRole>.Instance.eEconomy;
        // Only gold and diamond have their own balance; every other kind, achievement and integral
        // included, is checked against credit.
        uint owned = kind == Money.gold ? economy.gold : kind == Money.diamond ? economy.diamond : economy.credit;
        if (owned >= cost)
        {
            return true;
        }
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("not_enough_" + kind), true, 1.5f);
        return false;
    }
}
