// The start: does the Unity player's part (see README.md).
using System;

namespace PotPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("player: not written yet");
            return 0;
        }
    }
}
