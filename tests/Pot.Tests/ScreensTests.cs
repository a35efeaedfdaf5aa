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
        static Type Game(string type) => System.Reflection.Assembly.Load("pot").GetType(type);

        static MonoBehaviour Controller(string scene, string type)
        {
            GameObject root = EngineHost.Roots.FirstOrDefault(r => r.name == scene);
            if (root == null) return null;
            return root.GetComponentsInChildren<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == type);
        }

        [Fact]
        public void HomeLoadsFromItsSceneAfterBootingTheRoot()
        {
            GameServer server = GameServer.Start(0);
            try
            {
                EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-screens-home"));
                Game("pot.Env").GetProperty("ApiEndpointUrl").SetValue(null, server.Url);
                // Started directly, the scene loads ui_root itself (startMode 1: user data too),
                // then asks for the login bonus and the unread mail count.
                EngineHost.LoadScene("ui_home");
                EngineHost.RunSeconds(60f);

                Assert.Equal("ui_home", EngineHost.ActiveScene);
                Assert.NotNull(Controller("ui_home", "home"));
                Assert.NotNull(Game("pot.UsrData").GetProperty("Deck").GetValue(null));
            }
            finally
            {
                server.Stop();
                EngineHost.Reset();
            }
        }
    }
}
