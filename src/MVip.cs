/*
 * Stores VIP state from the server's update message. Update copies the levels and experience,
 * rebuilds one empty Detail per ECsvVip row, and uses the row count as the maximum level. It then
 * looks up the next threshold and marks the data as ready.
 */
using System.Collections.Generic;
using SoulProtocol;

public class MVip : LSingleton<MVip>
{
    public class Detail
    {
    }

    public bool mInit;
    public uint mLv;
    public uint mRealLv;
    public uint mMaxLv;
    public int mExp;
    public int mNextExp;
    public int mTotal;
    public bool IsCanTestVip;
    public Dictionary<uint, Detail> mShowReward = new Dictionary<uint, Detail>();

    public void Update(VipUpdateMsg msg)
    {
        mLv = msg.vipLv;
        mRealLv = msg.vipRealLv;
        mExp = msg.exp;
        mTotal = msg.total;
        IsCanTestVip = msg.canTaste;
        mShowReward.Clear();
        foreach (uint level in LSingleton<MCsv>.Instance.GetDict<ECsvVip>().Keys)
        {
            mShowReward[level] = new Detail();
        }
        mMaxLv = (uint)mShowReward.Count;
        ECsvVip next;
        // Uses the exp of the ECsvVip row whose id equals the current level, so level 3 reads row
        // 3. If there is no such row, the current exp is used instead.
        mNextExp = LSingleton<MCsv>.Instance.TryGetValue(mLv, out next) ? next.exp : mExp;
        mInit = true;
    }
}
