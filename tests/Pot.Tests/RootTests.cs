/*
 * Drives ui_root's app-wide behaviour through the game's own code: the day change on resume, the
 * pause and resume calls, the back key's quit prompt, the login statuses that stop the start, and
 * the title's side buttons. Each test calls Start to load a scene, then steps frames with RunUntil
 * until a condition holds. Root and Find look up live objects by name or component, and Tap
 * presses them. Output captures what the game and the server print, so calls and system actions
 * are checked as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// ui_root's own jobs: the day change, pause and resume, the back key, the server's statuses and the
    /// title's other buttons, through the game's code against the server stand-in.
    /// </summary>
    public class RootTests : GameSession
    {
        /// <summary>
        /// Only active roots count, so a closed dialog whose object still exists is not found. The
        /// result is null when nothing matches.
        /// </summary>
        static GameObject Root(string name) => EngineHost.Roots.FirstOrDefault(r => r != null && r.activeInHierarchy && r.name == name);

        /// <summary>
        /// Home counts as settled only when the scene and its home component are up, the body fader
        /// reports isStay and no API call is in flight, so nothing half-loaded is asserted on.
        /// </summary>
        static bool HomeIdle() => ui_root.instance != null && EngineHost.ActiveScene == "ui_home" && Find<home>() != null && ui_root.instance.bodyFader.isStay && !ApiService.isBusy;

        /// <summary>What the game and the server print while the action runs (Debug.Log, the server's call log).</summary>
        static string Output(Action action)
        {
            // Both streams go into one writer. The old writers are kept so the finally block can
            // put them back even when the action throws, and later tests keep the normal console
            // and a quiet server.
            TextWriter outWas = Console.Out, errWas = Console.Error;
            var text = new StringWriter();
            Console.SetOut(text);
            Console.SetError(text);
            // The server logs its calls only while Quiet is false. The asserts below look for
            // lines such as "POST player/suspend" in this text.
            PotServer.GameServer.Quiet = false;
            try { action(); }
            finally { PotServer.GameServer.Quiet = true; Console.SetOut(outWas); Console.SetError(errWas); }
            return text.ToString();
        }

        [Fact]
        public void ADayChangeAtHomeReloadsAndComesBackHome()
        {
            Start("ui_home");
            Assert.True(RunUntil(HomeIdle));
            // A player past the tutorial (the day change waits while it runs).
            pot.UsrData.tutolialStep(8, 0);
            // Waits for the tutorial save to finish, so it is not mixed up with the calls the
            // resume sends.
            Assert.True(RunUntil(() => !ApiService.isBusy));
            var loads = new List<string>();
            // The list shows that home was loaded again, not just left in place.
            EngineHost.SceneLoaded += loads.Add;

            // A night later: the server's clock has moved on, and the game reads it again on resume.
            server.Clock = TimeSpan.FromDays(1);
            // The day check runs on resume, so a pause then a resume makes the game read the moved
            // clock.
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            GameObject notice = null;
            Assert.True(RunUntil(() => (notice = Root("m_dialogOk(Clone)")) != null));
            Assert.Equal(pot.MstData.LibraryTextData["dt1001"], notice.GetComponent<dialog>().text_label.text);
            Tap(notice.transform.FindChild("button1").gameObject);

            Assert.True(RunUntil(() => loads.Contains("ui_home") && HomeIdle()));
            // The game's date is UTC+9 plus the server's one-day offset. At 20:00 UTC, for
            // example, UTC+9 is already the next day, and one more day is added to that.
            Assert.Equal(DateTime.UtcNow.AddHours(9).AddDays(1).Date, ui_root.instance.GetNowTime().Date);
        }

        [Fact]
        public void PauseSendsTheSuspendAndTheStaminaNoticeAndResumeLogsInAgain()
        {
            Start("ui_home");
            Assert.True(RunUntil(HomeIdle));
            // A quest started spends stamina: the notice is for the time it is full again.
            bool started = false;
            pot.UsrData.gameStart(new pot.UsrGameRequest(pot.UsrGameRequest.eGameType.eQuest, 1000101, 1, 101), (status, result, usr) => started = status == 1, null);
            Assert.True(RunUntil(() => started && !ApiService.isBusy));
            // Kept so the relogin on resume can be shown to issue a new session.
            string session = pot.Env.SessionID;

            // The condition never holds, so the loop runs its whole span of 2 and every call the
            // pause sends gets printed.
            string paused = Output(() => { EngineHost.Pause(true); RunUntil(() => false, 2); });
            Assert.Contains("POST player/suspend", paused);
            Assert.Contains("appLocalNotification.set", paused);
            string resumed = Output(() => { EngineHost.Pause(false); RunUntil(() => false, 2); });
            Assert.Contains("POST player/login", resumed);
            Assert.Contains("GET player/getServerTime", resumed);
            Assert.NotEqual(session, pot.Env.SessionID);
        }

        [Fact]
        public void EscapeAsksFirstNoGoesOnAndYesQuitsWithTheLogout()
        {
            Start("ui_home");
            Assert.True(RunUntil(HomeIdle));
            GameObject ask = null;
            // "No" (button2) is tried first because "Yes" asks to quit. The second pass then opens
            // the prompt again.
            for (int answer = 2; answer >= 1; answer--) {
                EngineHost.SetKey(KeyCode.Escape, true);
                Assert.True(RunUntil(() => (ask = Root("m_dialogNoYes(Clone)")) != null));
                // Released before a button is tapped, so the next pass presses the key again from
                // up.
                EngineHost.SetKey(KeyCode.Escape, false);
                GameObject button = ask.transform.FindChild("button" + answer).gameObject;
                string said = Output(() => { Tap(button); RunUntil(() => false, 2); });
                if (answer == 2) {
                    Assert.False(EngineHost.QuitRequested);
                    Assert.Null(Root("m_dialogNoYes(Clone)"));
                } else {
                    Assert.True(EngineHost.QuitRequested);
                    Assert.Contains("POST player/suspend", said);
                }
            }
        }

        [Fact]
        public void MaintenanceShowsTheNoticePageAndTheCallIsSentAgainOnceItCloses()
        {
            // With login answered -2, the start stops on the maintenance page instead of going
            // home.
            server.Answer("player/login", -2);
            Start("ui_home");
            webview page = null;
            Assert.True(RunUntil(() => (page = Find<webview>()) != null && page.caption == "只今メンテナンス中です。"));

            // The login waits while the page is open.
            RunUntil(() => false, 2);
            // The login is still counted as busy while the page is open. It is sent again only
            // once the page is closed.
            Assert.True(ApiService.isBusy && page != null && !page.isEnd);

            // Closed, the login is sent again and the start goes on to home.
            Tap(page.transform.FindChild("buttonClose").gameObject);
            Assert.True(RunUntil(HomeIdle));
        }

        [Fact]
        public void EndOfServiceShowsTheServiceCompletionPageAndDropsTheCalls()
        {
            server.Answer("player/login", -4);
            Start("ui_home");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_servicecompletion" && Find<WebViewObject>() != null));
            Assert.EndsWith("/web/menu/info2", ui_servicecompletion.__show_url);
            // The calls queued behind the login are never sent.
            Assert.DoesNotContain("[server]", Output(() => RunUntil(() => false, 3)));
            Assert.Equal("ui_servicecompletion", EngineHost.ActiveScene);
        }

        [Fact]
        public void TheTitlesInquiryAndCacheClearButtonsRunAndTheTitleStays()
        {
            Start();
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_title" && Root("ui_title").transform.FindChild("title/inquiryButton") != null));
            // A short settle so the title's buttons respond before they are tapped.
            RunUntil(() => false, 1);
            Transform title = Root("ui_title").transform.FindChild("title");

            string said = Output(() => {
                Tap(title.FindChild("inquiryButton").gameObject);
                Tap(title.FindChild("chcheClear").gameObject);
                Tap(title.FindChild("animeSkip").gameObject);
                RunUntil(() => false, 1);
            });
            Assert.Contains("OpenURL mailto:support@mail.example", said);
            // %3A is a URL-encoded colon, so the mail body carries the player's ID.
            Assert.Contains("PlayerID%3A" + pot.Env.PlayerID, said);
            Assert.Contains("removeAllCachedResponses", said);
            Assert.Equal("ui_title", EngineHost.ActiveScene);
            // Skipping the title animation must not save a tutorial step.
            Assert.DoesNotContain("tutorial/save", said);
        }
    }
}
