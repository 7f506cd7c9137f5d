/*
 * Holds a guild's summary values, its member list and its join request list, plus two in-place
 * bubble sorts for member lists. Sort swaps neighbours whenever its predicate says the left item
 * belongs after the right one. BubbleSort therefore orders by jobs ascending, then by fortune
 * descending. ResBubbleSort orders by battle power descending.
 */
using System.Collections.Generic;

public class EGuild
{
    public int guild_id;
    public string guild_name = "";
    public uint guild_president_id;
    public int guild_auto_join;
    public int guild_rank_grade;
    public uint guild_castle_lv;
    public uint guild_mem_cur;
    public uint guild_mem_max;
    public uint guild_develop;
    public uint guild_rank_point;
    public uint guild_money;
    public string guild_public_notice = "";
    public List<EGuildMemData> list_mem = new List<EGuildMemData>();
    public List<EGuildMemData> list_req_mem = new List<EGuildMemData>();

    public static void BubbleSort(List<EGuildMemData> list)
    {
        Sort(list, (a, b) => a.jobs != b.jobs ? a.jobs > b.jobs : a.fortune < b.fortune);
    }

    public static void ResBubbleSort(List<EGuildMemData> list)
    {
        Sort(list, (a, b) => a.battle_power < b.battle_power);
    }

    /// <summary>
    /// Equal items never swap, so ties keep their order, and lists of zero or one item skip the
    /// loops. Example with battle powers 5, 9, 7: the first pass gives 9, 5, 7 and then 9, 7, 5.
    /// </summary>
    private static void Sort(List<EGuildMemData> list, System.Func<EGuildMemData, EGuildMemData, bool> after)
    {
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (after(list[j], list[j + 1]))
                {
                    EGuildMemData temp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = temp;
                }
            }
        }
    }
}
