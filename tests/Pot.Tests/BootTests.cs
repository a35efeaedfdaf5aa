using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Threading;
using Xunit;

namespace Pot.Tests
{
    public class ServerContentTests
    {
        /// <summary>
        /// The package resource/contents announces holds, under the platform's folder, both catalogues at the fixed
        /// paths with the announced version (else the client downloads it on every start), and a file for every name
        /// they list (a name without a file stops the client's master loader).
        /// </summary>
        [Fact]
        public void ContentPackageHoldsItsCataloguesAndEveryListedFile()
        {
            PotServer.GameServer.Quiet = true;
            var server = PotServer.GameServer.Start(0);
            try {
                using var http = new HttpClient();
                var info = JsonNode.Parse(http.GetStringAsync(server.Url + "pot/api/resource/contents?div_no=2&platform=Android").Result)["data"];
                var zip = new MemoryStream();
                foreach (var part in (JsonArray)info["split_files"]) {
                    var bytes = http.GetByteArrayAsync((string)info["url"] + (string)part["name"]).Result;
                    zip.Write(bytes, 0, bytes.Length);
                }
                Assert.Equal((long)info["length"], zip.Length);
                using var archive = new ZipArchive(zip);
                JsonNode Read(string path)
                {
                    using var r = new StreamReader(archive.GetEntry("Android/" + path).Open());
                    return JsonNode.Parse(r.ReadToEnd());
                }
                var div2 = Read("f9/f96d9d7be7bc53b4a82b361234f8823c");
                var all = Read("91/918a8043a371a3f4798b7a4e51c0d43a");
                Assert.Equal((int)info["version"], (int)div2["version"]);
                Assert.Equal((int)info["version"], (int)all["version"]);
                var names = ((JsonArray)all["data"]).Select(d => (string)d["name"]).ToList();
                Assert.Contains("mst_unit_data", names);
                Assert.Contains("mst_home_banner", names);
                foreach (var d in (JsonArray)all["data"])
                    Assert.NotNull(archive.GetEntry("Android/" + (string)d["path"]));
                var none = JsonNode.Parse(http.GetStringAsync(server.Url + "pot/api/resource/contents?div_no=3&platform=Android").Result)["data"];
                Assert.Equal(0, (int)none["version"]);
            } finally {
                server.Stop();
            }
        }
    }

    /// <summary>The boot from scene 0 to the title, through the game's code, against the server stand-in.</summary>
    public class BootTests : GameSession
    {
        [Fact]
        public void BootCreatesAPlayerReachesTheTitleAndLogsInAgainAsTheSamePlayer()
        {
            Start();
            Assert.True(RunUntil(() => UnityEngine.EngineHost.ActiveScene == "ui_title", 90));
            long first = pot.Env.PlayerID;
            Assert.NotEqual(0, first);
            // The opening-text scene loaded the user data the title reads.
            Assert.Equal(first, pot.UsrData.Status.PlayerID);
            Assert.NotEmpty(pot.UsrData.Unit.Data);
            Assert.True(pot.MstData.IsAllReady);

            // A second start, after the game's own restart release: the stored player id logs in again.
            Start();
            Assert.True(RunUntil(() => UnityEngine.EngineHost.ActiveScene == "ui_title", 90));
            Assert.Equal(first, pot.Env.PlayerID);
        }
    }
}
