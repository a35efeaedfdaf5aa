using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using pot;
using Xunit;

namespace Pot.Tests
{
    public class DataTests
    {
        static Dictionary<string, object> Json(string text)
        {
            return MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
        }

        [Fact]
        public void ZipExtractsThePackageWithItsStatuses()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pot-data-tests-zip");
            if (Directory.Exists(dir)) { Directory.Delete(dir, true); }
            Directory.CreateDirectory(dir);
            string package = Path.Combine(dir, "pkg_2_1.zip");
            using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("Android/f9/f96d").Open())) { w.Write("{\"version\":1000001}"); }
                using (var w = new StreamWriter(zip.CreateEntry("Android/ab/mst_unit_data").Open())) { w.Write("{\"items\":[]}"); }
            }
            string storage = Path.Combine(dir, "persistent");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(storage, "Android", "f9")).FullName, "f96d"), "old");

            var calls = new List<string>();
            var run = Calrivio.Zip.Extract(package, storage, (status, file, num, max) => calls.Add(string.Format("{0}:{1}/{2}", status, num, max)));
            while (run.MoveNext()) { }

            Assert.Equal(new[] { "1:0/2", "2:1/2", "2:2/2", "3:2/2" }, calls);
            Assert.Equal("{\"version\":1000001}", File.ReadAllText(Path.Combine(storage, "Android", "f9", "f96d")));
            Assert.Equal("{\"items\":[]}", File.ReadAllText(Path.Combine(storage, "Android", "ab", "mst_unit_data")));
        }

        [Fact]
        public void SupportCharaIsLookedUpByAttribute()
        {
            var lib = new MstLibrarySupportCharaData(Json(
                "{\"items\":[{\"zokusei\":1,\"id\":11000100},{\"zokusei\":\"Water\",\"id\":21000200}]}"));

            Assert.Equal(11000100, lib.Get(CharaAttributeKind.Fire).Id);
            Assert.Equal(21000200, lib.Get(CharaAttributeKind.Water).Id);
            // No row: CommonFunction.SupportCharaLoad falls back to its fixed unit.
            Assert.Null(lib.Get(CharaAttributeKind.Wood));
        }

        [Fact]
        public void StorePurchaseIsNotPaidUnlessTheStoreSaysSo()
        {
            inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
            Assert.Equal(inAppPurcaseService.Result.fail, inAppPurcaseService.result);

            inAppPurcaseService.startService();
            inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
            Assert.False(inAppPurcaseService.isBusy);
            Assert.Equal(inAppPurcaseService.Result.cansel, inAppPurcaseService.result);
            Assert.Equal(string.Empty, inAppPurcaseService.receipt);

            try
            {
                Billing.Store.SetAnswerForTest(true, "receipt-1");
                inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
                Assert.Equal(inAppPurcaseService.Result.ok, inAppPurcaseService.result);
                Assert.Equal("receipt-1", inAppPurcaseService.receipt);
            }
            finally
            {
                Billing.Store.SetAnswerForTest(false, "cancelled");
            }
        }
    }
}
