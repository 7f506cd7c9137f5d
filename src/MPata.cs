/*
 * Holds challenge, ranking and reward state that other code fills. YtdHightest and ChallengeLevel
 * start at -1, and the other numbers start at 0. Levels maps an int key to a time and two player
 * names.
 */
using System.Collections.Generic;
using SoulProtocol;

public class MPata : LSingleton<MPata>
{
    public class LevelInfo
    {
        public int SelfTime;
        public string FirstPlayer;
        public string FastPlayer;
    }

    public int DayHightest;
    public int CurLevel;
    public int PassTime;
    public int MyRank;
    public int YtdHightest = -1;
    public bool YtdGot;
    public int ChallengeLevel = -1;
    public Dictionary<int, LevelInfo> Levels = new Dictionary<int, LevelInfo>();
    public int RankPage;
    public int RankMaxPage;
    public List<PataRankListMsg.SingleMsg> Ranks = new List<PataRankListMsg.SingleMsg>();
    public bool RankRewardGot;
    public int Hightest;
    public List<int> TargetGot = new List<int>();
}
