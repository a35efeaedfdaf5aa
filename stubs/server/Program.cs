// Stand-in for the game server: plain HTTP on 127.0.0.1 (see README.md).
// dotnet run --project stubs/server -- --port N [--state FILE] [--data DIR] [--answer CALL=STATUS]…
using System;
using System.Threading;

namespace PotServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8080;
            string state = null, data = null;
            var answers = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i++) {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--state") state = args[++i];
                else if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--answer") answers.Add(args[++i]);
            }
            var server = GameServer.Start(port, state, data);
            foreach (var a in answers) server.Answer(a.Split('=')[0], int.Parse(a.Split('=')[1]));
            Console.WriteLine("potserver: " + server.Url);
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
