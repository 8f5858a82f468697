// Starts the server stand-ins on 127.0.0.1: Servers [gamePort|off] [collectPort|off]
// (defaults 5080 and 5081), prints the GAME_HOSTS value that points the game at them, and serves
// until stopped.
using System;
using System.Threading;

namespace Servers
{
    static class Program
    {
        static void Main(string[] args)
        {
            string game = args.Length > 0 ? args[0] : "5080", collect = args.Length > 1 ? args[1] : "5081";
            var hosts = new System.Collections.Generic.List<string>();
            if (game != "off") hosts.Add("game-api.example=127.0.0.1:" + new GameServer(int.Parse(game)).Port);
            if (collect != "off") hosts.Add("collect.example=127.0.0.1:" + new CollectServer(int.Parse(collect)).Port);
            Console.WriteLine("GAME_HOSTS=" + string.Join(",", hosts));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
