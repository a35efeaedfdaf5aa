// Stand-in for the game server's master data and content delivery: reads the plain JSON tables in
// data/master/, and packs them with their catalogues (and, for the asset bundles the catalogue names, the
// map text in data/bundles/ or a blank placeholder) into the content ZIP that resource/contents announces for
// division 2; division 1's ZIP holds only its catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

using static PotServer.Json;

namespace PotServer
{
    class MasterData
    {
        // Catalogue files the client reads at fixed places (one per content division; 3 = all).
        internal const string CatalogueDiv1 = "f4/f4580372fef01d5408909009517676a1";
        internal const string CatalogueDiv2 = "f9/f96d9d7be7bc53b4a82b361234f8823c";
        internal const string CatalogueAll = "91/918a8043a371a3f4798b7a4e51c0d43a";

        readonly Dictionary<string, string> tables = new Dictionary<string, string>();
        readonly Dictionary<string, List<byte[]>> packages = new Dictionary<string, List<byte[]>>();
        public JsonObject Settings;
        public int Version;
        public DateTime Date;
        public readonly string DataDirOf;

        public MasterData(string dir)
        {
            DataDirOf = dir;
            Settings = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "server.json")));
            Version = PackVersion((string)Settings["data_version"]);
            Date = DateTime.Parse((string)Settings["data_date"]);
            foreach (var f in Directory.GetFiles(Path.Combine(dir, "master"), "*.json").OrderBy(x => x, StringComparer.Ordinal))
                tables[Path.GetFileNameWithoutExtension(f)] = File.ReadAllText(f, Encoding.UTF8);
        }

        public static int PackVersion(string v)
        {
            var p = v.Split('.');
            return int.Parse(p[0]) * 1000000 + (p.Length > 1 ? int.Parse(p[1]) * 1000 : 0) + (p.Length > 2 ? int.Parse(p[2]) : 0);
        }

        public JsonObject Table(string name) => (JsonObject)JsonNode.Parse(tables[name]);

        /// <summary>The rows of a table, whichever list key it keeps them under.</summary>
        public JsonArray Rows(string name)
        {
            var t = Table(name);
            foreach (var key in new[] { "items", "data", "list" })
                if (t[key] is JsonArray a) return a;
            return new JsonArray();
        }

        public JsonObject Unit(int mstId) => Rows("mst_unit_data").OfType<JsonObject>().FirstOrDefault(u => I(u["mst_id"]) == mstId);

        /// <summary>Every name the catalogue lists: the tables, then the bundles (fixed ones and each unit's).</summary>
        IEnumerable<string> BundleNames()
        {
            var names = new List<string>();
            foreach (var b in (JsonArray)Settings["bundles"]) names.Add((string)b);
            foreach (JsonObject u in Rows("mst_unit_data")) {
                string res = (string)u["res_name"];
                names.Add(res); names.Add(res + "_mc"); names.Add(res + "_dp");
            }
            return names.Distinct();
        }

        static string PathOf(string name)
        {
            string hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(name))).ToLowerInvariant();
            return hex.Substring(0, 2) + "/" + hex;
        }

        string Catalogue()
        {
            var data = new JsonArray();
            foreach (var name in tables.Keys.Concat(BundleNames()))
                data.Add(new JsonObject { ["name"] = name, ["path"] = PathOf(name), ["version"] = Version, ["crc"] = 0 });
            return new JsonObject { ["version"] = Version, ["date"] = Date.ToString("yyyy-MM-dd HH:mm:ss"), ["data"] = data }.ToJsonString();
        }

        public string PackageName(int div) => "contents_" + div + "_" + Version + ".zip";

        /// <summary>A division's package (1 or 2) for a platform, cut into parts of at most 1 MiB.</summary>
        public List<byte[]> Package(string platform, int div)
        {
            lock (packages) {
                if (packages.TryGetValue(platform + div, out var parts)) return parts;
                var ms = new MemoryStream();
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true)) {
                    void Add(string path, string text)
                    {
                        var e = zip.CreateEntry(platform + "/" + path, CompressionLevel.Optimal);
                        using var w = new StreamWriter(e.Open(), new UTF8Encoding(false));
                        w.Write(text);
                    }
                    string catalogue = Catalogue();
                    Add(div == 1 ? CatalogueDiv1 : CatalogueDiv2, catalogue);
                    if (div == 2) {
                        Add(CatalogueAll, catalogue);
                        foreach (var t in tables) Add(PathOf(t.Key), t.Value);
                        foreach (var b in BundleNames()) {
                            string file = Path.Combine(DataDirOf, "bundles", b + ".xml");
                            Add(PathOf(b), File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "");
                        }
                    }
                }
                byte[] all = ms.ToArray();
                parts = new List<byte[]>();
                for (int i = 0; i < all.Length; i += 1 << 20)
                    parts.Add(all.Skip(i).Take(Math.Min(1 << 20, all.Length - i)).ToArray());
                packages[platform + div] = parts;
                return parts;
            }
        }

        public byte[] PackagePart(string platform, string file)
        {
            foreach (int div in new[] { 1, 2 }) {
                var parts = Package(platform, div);
                for (int i = 0; i < parts.Count; i++)
                    if (file == PackageName(div) + "." + i.ToString("000")) return parts[i];
            }
            return null;
        }

        /// <summary>resource/contents: divisions 1 and 2 carry a package; the others have none.</summary>
        public JsonObject Contents(int div, string platform, string baseUrl)
        {
            var split = new JsonArray();
            if (div != 1 && div != 2)
                return new JsonObject { ["version"] = 0, ["name"] = "", ["length"] = 0, ["date"] = Date.ToString("yyyy-MM-dd HH:mm:ss"), ["crc32"] = 0, ["split_files"] = split };
            var parts = Package(platform, div);
            long length = 0;
            for (int i = 0; i < parts.Count; i++) {
                split.Add(new JsonObject { ["name"] = PackageName(div) + "." + i.ToString("000"), ["length"] = parts[i].Length, ["crc32"] = (int)Crc32(parts[i]) });
                length += parts[i].Length;
            }
            return new JsonObject {
                ["version"] = Version, ["name"] = PackageName(div), ["length"] = length,
                ["date"] = Date.ToString("yyyy-MM-dd HH:mm:ss"),
                ["crc32"] = (int)Crc32(parts.SelectMany(p => p).ToArray()),
                ["url"] = baseUrl + "/contents/" + platform + "/",
                ["split_files"] = split,
            };
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data) {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
