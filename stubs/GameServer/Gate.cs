// Stand-in for the game's gate server: length-framed protobuf messages over TCP on loopback, answered from the in-memory world.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        public class Session
        {
            public World.Account Account;
            public NetworkStream Stream;

            public void Send(ushort id, object msg)
            {
                byte[] body = ProtobufNet.Serialize(msg);
                byte[] frame = new byte[6 + body.Length];
                BitConverter.GetBytes(body.Length + 2).CopyTo(frame, 0);
                BitConverter.GetBytes(id).CopyTo(frame, 4);
                body.CopyTo(frame, 6);
                lock (this)
                {
                    Stream.Write(frame, 0, frame.Length);
                }
            }
        }

        public delegate void Handler(Session session, byte[] body);

        private readonly World mWorld;
        private readonly TcpListener mListener;
        private readonly Dictionary<ushort, Handler> mHandlers = new Dictionary<ushort, Handler>();
        public bool Silent;

        public Gate(World world, int port)
        {
            mWorld = world;
            mHandlers[SMsgDefine.REQ_HeartBeat] = (s, b) => s.Send(SMsgDefine.MSG_HeartBeat, new HeartBeatMsg { time = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
            mHandlers[SMsgDefine.REQ_Auth] = OnAuth;
            mHandlers[SMsgDefine.REQ_EnterGame] = OnEnterGame;
            RegisterPata();
            RegisterSystem();
            RegisterShop();
            RegisterGuild();
            RegisterSkill();
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            mListener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = mListener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Session session = new Session { Stream = client.GetStream() };
            try
            {
                while (true)
                {
                    byte[] length = new byte[4];
                    session.Stream.ReadExactly(length);
                    byte[] frame = new byte[BitConverter.ToInt32(length, 0)];
                    session.Stream.ReadExactly(frame);
                    ushort id = BitConverter.ToUInt16(frame, 0);
                    byte[] body = new byte[frame.Length - 2];
                    Array.Copy(frame, 2, body, 0, body.Length);
                    Handler handler;
                    if (Silent || !mHandlers.TryGetValue(id, out handler))
                    {
                        continue;
                    }
                    lock (mWorld)
                    {
                        if (session.Account == null && id != SMsgDefine.REQ_Auth)
                        {
                            session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "not authenticated", errorNo = -1 });
                            continue;
                        }
                        handler(session, body);
                    }
                }
            }
            catch (Exception)
            {
                client.Close();
            }
        }

        private void OnAuth(Session session, byte[] body)
        {
            AuthReq req = ProtobufNet.Deserialize<AuthReq>(body);
            session.Account = mWorld.FindToken(req.token);
            if (session.Account == null || session.Account.Uid != req.uid)
            {
                session.Account = null;
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "token refused", errorNo = -2 });
                return;
            }
            World.Player player = session.Account.Player;
            AuthMsg msg = new AuthMsg();
            msg.roles.Add(new AuthMsg.RoleList { id = player.Id, nick = player.Nick, career = player.Career, level = player.Level });
            session.Send(SMsgDefine.MSG_Auth, msg);
        }

        private void OnEnterGame(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            if (ProtobufNet.Deserialize<EnterGameReq>(body).roleId != player.Id)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "no such role", errorNo = -3 });
                return;
            }
            EnterGameMsg msg = new EnterGameMsg { objId = player.Id, nick = player.Nick, career = player.Career, level = player.Level, exp = player.Exp, viplevel = player.Vip, vipreallevel = player.Vip, avatar = new PAvatar(), sceneId = 1, timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            session.Send(SMsgDefine.MSG_EnterGame, msg);
            SendEconomy(session);
            SendPackage(session);
        }

        public static void SendPackage(Session session)
        {
            PackageInfoMsg msg = new PackageInfoMsg();
            foreach (KeyValuePair<uint, int> item in session.Account.Player.Items)
            {
                msg.items.Add(new PItem { item_id = item.Key, num = item.Value });
            }
            session.Send(SMsgDefine.MSG_PackageInfo, msg);
        }

        public static void SendEconomy(Session session)
        {
            World.Player player = session.Account.Player;
            session.Send(SMsgDefine.MSG_UpEconomy, new UpEconomyMsg { gold = player.Gold, diamond = player.Diamond, credit = player.Credit });
        }
    }
}
