using System.Collections.Generic;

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
}
