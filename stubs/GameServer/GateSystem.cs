// Stand-in for the game server's role names: random name suggestions and renames refused while the name is taken.
using System;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        public const int NameTaken = 10005;

        private static readonly string[][] sNameParts =
        {
            new[] { "Iron", "Stone", "Red", "Storm" },
            new[] { "Moon", "Frost", "Star", "Ember" },
            new[] { "Swift", "Shade", "Wind", "Silent" },
        };

        private static readonly string[] sNameEnds = { "Wolf", "Hawk", "Fang", "Blade", "Rose", "Fox" };

        private readonly Random mNameRandom = new Random();

        private void RegisterSystem()
        {
            mHandlers[SMsgDefine.REQ_CreateName] = OnCreateName;
            mHandlers[SMsgDefine.REQ_ReName] = OnReName;
        }

        private bool NameTakenBy(string name)
        {
            return mWorld.Accounts.Exists(a => a.Player.Nick == name);
        }

        private void OnCreateName(Session session, byte[] body)
        {
            string[] starts = sNameParts[ProtobufNet.Deserialize<CreateNameReq>(body).career % sNameParts.Length];
            string name;
            do
            {
                name = starts[mNameRandom.Next(starts.Length)] + sNameEnds[mNameRandom.Next(sNameEnds.Length)] + mNameRandom.Next(10, 100);
            }
            while (NameTakenBy(name));
            session.Send(SMsgDefine.MSG_CreateName, new CreateNameMsg { name = name });
        }

        private void OnReName(Session session, byte[] body)
        {
            ReNameReq req = ProtobufNet.Deserialize<ReNameReq>(body);
            World.Player player = session.Account.Player;
            if (req.roleId != player.Id)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "no such role", errorNo = -3 });
                return;
            }
            if (NameTakenBy(req.name))
            {
                session.Send(SMsgDefine.MSG_ReName, new ErrorMsg { errorNo = NameTaken });
                return;
            }
            player.Nick = req.name;
            session.Send(SMsgDefine.MSG_ReName, new ErrorMsg());
        }
    }
}
