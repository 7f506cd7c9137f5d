// Stand-in for the game servers' data: accounts, the server list and the players, kept in memory.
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

        public class Account
        {
            public string Name;
            public string Password;
            public string Uid;
            public string Token;
            public Player Player;
        }

        public class Player
        {
            public uint Id;
            public string Nick;
            public uint Career;
            public uint Level;
            public uint Exp;
            public uint Vip;
            public uint Gold;
            public uint Diamond;
            public uint Credit;
            public readonly Dictionary<uint, int> Items = new Dictionary<uint, int>();
        }

        public readonly List<GameServerInfo> Servers = new List<GameServerInfo>();
        public readonly List<Account> Accounts = new List<Account>();
        private uint mNextId = 10001;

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

        public GameServerInfo FindServer(int id)
        {
            return Servers.Find(s => s.Id == id);
        }

        public Account FindToken(string token)
        {
            return string.IsNullOrEmpty(token) ? null : Accounts.Find(a => a.Token == token);
        }

        public Account Login(string name, string password)
        {
            Account account = Accounts.Find(a => a.Name == name && a.Password == password);
            if (account != null)
            {
                account.Token = System.Guid.NewGuid().ToString("N");
            }
            return account;
        }

        public Account SdkLogin(string sdkType, string sdkUid, string sdkToken)
        {
            if (sdkUid.Length == 0 || sdkToken.Length == 0)
            {
                return null;
            }
            string name = "sdk" + sdkType + "_" + sdkUid;
            Account account = Accounts.Find(a => a.Name == name);
            if (account == null)
            {
                return Regist(name, sdkToken);
            }
            account.Token = System.Guid.NewGuid().ToString("N");
            return account;
        }

        public Account Regist(string name, string password)
        {
            if (name.Length == 0 || Accounts.Exists(a => a.Name == name))
            {
                return null;
            }
            uint id = mNextId++;
            Account account = new Account { Name = name, Password = password, Uid = "u" + id, Token = System.Guid.NewGuid().ToString("N") };
            account.Player = new Player { Id = id, Nick = "Hero" + id, Career = id % 3 + 1, Level = 30, Exp = 1200, Vip = 1, Gold = 50000, Diamond = 500, Credit = 3000 };
            account.Player.Items[1401001] = 15;
            account.Player.Items[1401002] = 20;
            Accounts.Add(account);
            return account;
        }
    }
}
