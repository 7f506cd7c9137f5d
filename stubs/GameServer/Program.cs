// Stand-in for the game's center and gate servers: one process on 127.0.0.1 answering the client's requests from a small in-memory world.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
            Server server = Server.Start(root, LitJson.JsonMapper.ToObject(File.ReadAllText(Path.Combine(root, "Assets/StreamingAssets/launcher.json"))));
            Console.WriteLine("GameServer listening on " + server.CenterUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
