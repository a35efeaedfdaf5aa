using System;
using System.IO;
using System.Linq;
using PotServer;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// The screens written for issue 10, loaded by scene name against the server stand-in. The
    /// controllers are looked up by name so that this file builds while they are still left out of
    /// pot.csproj; until they join, these tests fail.
    /// </summary>
    public class ScreensTests
    {
        static Component Controller(string scene, string type)
        {
            GameObject root = EngineHost.Roots.FirstOrDefault(r => r.name == scene);
            if (root == null) return null;
            Type t = typeof(pot.Env).Assembly.GetType(type);
            Assert.NotNull(t);
            return root.GetComponent(t);
        }

        [Fact]
        public void HomeLoadsFromItsSceneAfterBootingTheRoot()
        {
            GameServer server = GameServer.Start(0);
            try
            {
                EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-screens-home"));
                pot.Env.ApiEndpointUrl = server.Url;
                // Started directly, the scene loads ui_root itself (startMode 1: user data too),
                // then asks for the login bonus and the unread mail count.
                EngineHost.LoadScene("ui_home");
                EngineHost.RunSeconds(60f);

                Assert.Equal("ui_home", EngineHost.ActiveScene);
                Assert.NotNull(Controller("ui_home", "home"));
                Assert.NotNull(pot.UsrData.Deck);
            }
            finally
            {
                server.Stop();
                EngineHost.Reset();
            }
        }
    }
}
