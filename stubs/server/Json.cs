// Stand-in for the game server: reading numbers out of JSON nodes, whether parsed or built in memory.
using System.Text.Json.Nodes;

namespace PotServer
{
    static class Json
    {
        public static int I(JsonNode n) => int.Parse(n.ToJsonString().Trim('"'));
        public static long L(JsonNode n) => long.Parse(n.ToJsonString().Trim('"'));
    }
}
