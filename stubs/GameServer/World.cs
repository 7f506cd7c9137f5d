// Stand-in for the game servers' data: the server list and the players kept in memory.
using System.Collections.Generic;

namespace GameServer
{
    public class World
    {
        public class GameServerInfo
        {
            public int Id;
            public int MergeId;
            public string Title;
            public bool Open;
            public string ClosedMessage;
        }

        public readonly List<GameServerInfo> Servers = new List<GameServerInfo>();

        public World()
        {
            for (int id = 1; id <= 12; id++)
            {
                Servers.Add(new GameServerInfo { Id = id, MergeId = id, Title = "S" + id, Open = id != 3, ClosedMessage = id == 3 ? "Server S3 is under maintenance" : "" });
            }
        }

        public GameServerInfo Recommended()
        {
            for (int i = Servers.Count - 1; i >= 0; i--)
            {
                if (Servers[i].Open)
                {
                    return Servers[i];
                }
            }
            return Servers[0];
        }
    }
}
