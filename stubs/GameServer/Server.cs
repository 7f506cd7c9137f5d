// Stand-in for the game's center server (accounts, server list, SDK sign-in), its log and billing ends and its CDN folder, served over HTTP on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class Server
    {
        public const int PageSize = 10;

        public readonly World World = new World();
        public string CenterUrl;
        public readonly List<string> GameLogs = new List<string>();
        public Gate Gate;
        public int GatePort;
        private HttpListener listener;
        private string cdnRoot;

        public static Server Start(string root, JsonData conf)
        {
            Server server = new Server();
            server.CenterUrl = conf["CenterServerlUrl"].ToString();
            server.cdnRoot = Path.Combine(root, "stubs/GameServer/cdn");
            Uri uri = new Uri(server.CenterUrl);
            server.listener = new HttpListener();
            server.listener.Prefixes.Add("http://127.0.0.1:" + uri.Port + "/");
            server.listener.Start();
            server.GatePort = uri.Port + 1;
            server.Gate = new Gate(server.World, server.GatePort);
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            listener.Close();
            Gate.Stop();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e) { Console.Error.WriteLine(e); context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body;
            if (path.StartsWith("/cdn/"))
            {
                string file = Path.GetFullPath(Path.Combine(cdnRoot, path.Substring(5)));
                if (!file.StartsWith(Path.GetFullPath(cdnRoot)) || !File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                body = File.ReadAllBytes(file);
            }
            else
            {
                Dictionary<string, string> form = ReadForm(context.Request);
                body = Encoding.UTF8.GetBytes(path.StartsWith("/log") ? Log(form) : Center(form).ToJson());
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        private string Log(Dictionary<string, string> form)
        {
            lock (GameLogs)
            {
                GameLogs.Add(string.Join("&", form));
            }
            return "ok";
        }

        private JsonData Center(Dictionary<string, string> form)
        {
            string func;
            form.TryGetValue("func", out func);
            lock (World)
            {
                switch (func)
                {
                    case "serverList":
                        return ServerList(int.Parse(form["page"]), int.Parse(form["serverId"]));
                    case "login":
                        return Account(World.Login(form["account"], form["password"]), "wrong account or password");
                    case "sdkLogin":
                        return Account(World.SdkLogin(form["sdktype"], form["sdkUid"], form["sdkToken"]), "sdk login refused");
                    case "regist":
                        return Account(World.Regist(form["account"], form["password"]), "account " + form["account"] + " is taken");
                    case "serverStatus":
                        return ServerStatus(form["token"], int.Parse(form["serverId"]));
                    case "pay":
                        return Gate.Pay(World.FindToken(form["token"]), form["orderId"], form["price"]);
                    case "tokenUrlTencent":
                    case "orderIdJinLi":
                    case "orderInfo":
                        return OrderInfo(func, World.FindToken(form["token"]), form["orderId"], form["price"]);
                    case "isRegist":
                    case "roleInfo":
                        if (World.FindToken(form["token"]) == null)
                        {
                            return Error("not logged in");
                        }
                        return Error(null);
                }
            }
            return Error("unknown func " + func);
        }

        private static JsonData Error(string msg)
        {
            JsonData reply = new JsonData();
            reply["ret"] = msg == null ? 0 : -1;
            reply["msg"] = msg ?? "";
            return reply;
        }

        private static JsonData Account(World.Account account, string refusal)
        {
            if (account == null)
            {
                return Error(refusal);
            }
            JsonData reply = Error(null);
            reply["account"] = account.Name;
            reply["uid"] = account.Uid;
            reply["token"] = account.Token;
            return reply;
        }

        private JsonData OrderInfo(string func, World.Account account, string orderId, string price)
        {
            Gate.Order order;
            if (account == null || !Gate.Orders.TryGetValue(orderId, out order) || order.PlayerId != account.Player.Id)
            {
                return Error("Billing: no such order " + orderId);
            }
            string signature = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(orderId + "&" + price + "&" + account.Token))).ToLower();
            JsonData reply = Error(null);
            reply["time"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            reply["billNo"] = orderId;
            reply["signature"] = signature;
            if (func == "tokenUrlTencent")
            {
                reply["tokenUrl"] = CenterUrl + "/pay?orderId=" + Uri.EscapeDataString(orderId) + "&price=" + price + "&sign=" + signature;
            }
            return reply;
        }

        private JsonData ServerStatus(string token, int serverId)
        {
            World.GameServerInfo info = World.FindServer(serverId);
            if (World.FindToken(token) == null || info == null)
            {
                return Error("not logged in");
            }
            JsonData reply = Error(info.Open ? null : info.ClosedMessage);
            reply["id"] = info.Id;
            reply["open"] = info.Open;
            reply["ip"] = "127.0.0.1";
            reply["port"] = GatePort;
            return reply;
        }

        private JsonData ServerList(int page, int serverId)
        {
            JsonData reply = new JsonData();
            reply["ret"] = 0;
            reply["page"] = page;
            reply["pageCount"] = (World.Servers.Count + PageSize - 1) / PageSize;
            JsonData list = new JsonData();
            list.SetJsonType(JsonType.Array);
            for (int i = page * PageSize; i < World.Servers.Count && i < (page + 1) * PageSize; i++)
            {
                list.Add(ServerJson(World.Servers[i]));
            }
            reply["servers"] = list;
            reply["current"] = ServerJson(World.FindServer(serverId) ?? World.Recommended());
            return reply;
        }

        private static JsonData ServerJson(World.GameServerInfo info)
        {
            JsonData json = new JsonData();
            json["id"] = info.Id;
            json["merge_id"] = info.MergeId;
            json["title"] = info.Title;
            json["open"] = info.Open;
            return json;
        }
    }
}
