/*
 * Checks how the game reacts to its ad server, using a small python3 server over a temporary
 * folder that holds a version reply, an ad image and an ads list. The first test loads the ad,
 * accepts the update prompt and checks the captured console output, the reward network and the ad
 * drawn and tapped on a failed level's summary. The second test uses the fixture's address, where
 * no server answers, and checks that nothing loads. Both share the collection's one game, so the
 * first test puts back every static it changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Shared;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    /// <summary>
    /// Tests in the Game collection share one GameFixture and xUnit does not run them in parallel,
    /// so each test sees the statics the others left behind.
    /// </summary>
    [Collection("Game")]
    public class AdRequestTests
    {
        readonly GameFixture game;

        public AdRequestTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// CallerFilePath fills here with this source file's path at compile time; two folders up
        /// from tests/ToyBlast.Tests is the root that holds stubs.
        /// </summary>
        static string Repo([System.Runtime.CompilerServices.CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
        }

        // Starts the server stand-in on a free port over a folder holding the given version reply.
        static Process Serve(string version, out string url)
        {
            string folder = Path.Combine(Path.GetTempPath(), "toyblast-server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version.txt"), version);
            File.Copy(Path.Combine(Repo(), "stubs", "AdServer", "ad.png"), Path.Combine(folder, "ad.png"));
            // Port 0 lets the system pick a free port; the server reports it as the last word of
            // its first output line, which must be read before ads.txt can name it.
            ProcessStartInfo start = new ProcessStartInfo("python3", Path.Combine(Repo(), "stubs", "AdServer", "serve.py") + " " + folder + " 0");
            start.RedirectStandardOutput = true;
            Process server = Process.Start(start);
            string port = server.StandardOutput.ReadLine().Split(' ')[^1];
            url = "http://127.0.0.1:" + port + "/";
            // The ad entry is the image URL, then '#', then the link a tap should open, later
            // expected as ClickURL.
            File.WriteAllText(Path.Combine(folder, "ads.txt"), url + "ad.png#https://example.org/ad");
            return server;
        }

        [Fact]
        public void NewerVersionAsksForTheUpdateAndSetsTheVideoNetwork()
        {
            Process server = Serve("99#1", out string url);
            TextWriter old = Console.Out;
            StringWriter said = new StringWriter();
            try
            {
                Console.SetOut(said);
                Environment.SetEnvironmentVariable("TOYBLAST_SERVER_URL", url);
                // The AdRequest is built through game.Get so that it runs on the game thread; the
                // wait below ends when the loaded image replaces the shared blank texture.
                AdRequest ad = game.Get(() => new AdRequest(ScreenManager._instance, ""));
                ad.RequestAd();
                game.Until(() => ad.AdImage != ScreenManager._instance.blank, 600);
                Assert.Contains("Update Available", said.ToString());
                game.Press(Microsoft.Xna.Framework.Input.Keys.Y);
                Assert.Contains("StartActivity: android.intent.action.VIEW market://details?id=ToyBlast", said.ToString());
                Assert.True(ScreenManager.isNewVersionAvailable);
                Assert.Equal(ScreenManager.RewardPriorityFirst.Unity, ScreenManager._instance._reward_priority);
                Assert.Equal("https://example.org/ad", ad.ClickURL);

                // A tap on the summary's ad area opens the ad's link.
                game.Do(() =>
                {
                    ScreenManager._instance._bannerAd = ad;
                    GamePlay.levelNumber = 1;
                    ScreenManager._instance.setCurrentScreen(GamePlay.Instance, false, false);
                });
                game.Frames(5);
                game.Do(() => GamePlay.Instance.FailedGame());
                game.Frames(120);
                // The served image (plain orange) is drawn where a tap opens its link.
                Microsoft.Xna.Framework.Rectangle ad_area = game.Get(() => ScreenManager._instance.adProviderRectangle);
                Assert.Equal(new Microsoft.Xna.Framework.Color(255, 160, 0), game.Pixel(ad_area.Center.X, ad_area.Center.Y));
                // Clearing the capture keeps the earlier market line out of the last assert, so a
                // match there can only come from the tap.
                said.GetStringBuilder().Clear();
                game.Tap(ad_area.Center.X, ad_area.Center.Y);
                Assert.Contains("StartActivity: android.intent.action.VIEW https://example.org/ad", said.ToString());
            }
            finally
            {
                Console.SetOut(old);
                // This puts back the fixture's unanswered address and the statics this test
                // changed, so later tests in the shared game start as before.
                Environment.SetEnvironmentVariable("TOYBLAST_SERVER_URL", "http://127.0.0.1:9/");
                ScreenManager.isNewVersionAvailable = false;
                ScreenManager._instance._reward_priority = ScreenManager.RewardPriorityFirst.Google;
                server.Kill();
                game.Do(() => ScreenManager._instance.setCurrentScreen(MainPage.Instance));
            }
        }

        [Fact]
        public void WithNoServerTheGameRunsOn()
        {
            AdRequest ad = game.Get(() => new AdRequest(ScreenManager._instance, ""));
            ad.RequestAd();
            game.Frames(30);
            // With nothing answering at the fixture's port 9, thirty frames pass without a link or
            // image being filled in and without an update being flagged.
            Assert.Equal("", ad.ClickURL);
            Assert.Same(ScreenManager._instance.blank, ad.AdImage);
            Assert.False(ScreenManager.isNewVersionAvailable);
        }
    }
}
