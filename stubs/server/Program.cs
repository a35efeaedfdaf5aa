// Stand-in for the game server: plain HTTP on 127.0.0.1 (see README.md).
using System;

namespace PotServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("potserver: not written yet");
            return 0;
        }
    }
}
