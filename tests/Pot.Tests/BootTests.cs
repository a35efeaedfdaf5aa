using Xunit;

namespace Pot.Tests
{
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
