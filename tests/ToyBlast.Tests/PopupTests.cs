/*
 * Tests the rate prompt, the back-key dialogs and the rewarded-video flows by driving the shared
 * game and reading which screen is current. Console swaps standard output for a buffer while an
 * action runs and returns what was printed, so the tests can check for text such as StartActivity
 * or MoveTaskToBack. The video tests set RewardedVideoAd.Available and reset it in finally, so
 * later tests start with no video. Rewards are delivered by calling the activity's callbacks
 * directly on the game thread.
 */
using System;
using System.IO;
using DBHelper;
using Microsoft.Xna.Framework.Input;
using Shared;
using Shared.Helpers;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    [Collection("Game")]
    public class PopupTests
    {
        readonly GameFixture game;

        public PopupTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// Named Console, so System.Console has to be spelled out inside this class. The old writer
        /// is put back in finally, even when the action throws.
        /// </summary>
        static string Console(Action action)
        {
            TextWriter old = System.Console.Out;
            StringWriter writer = new StringWriter();
            System.Console.SetOut(writer);
            try { action(); }
            finally { System.Console.SetOut(old); }
            return writer.ToString();
        }

        /// <summary>
        /// Setting index 2 is the rate flag: 0 lets Initialise show the prompt and 1 does not, as
        /// the tests below check. The 60 frames give the prompt time to appear.
        /// </summary>
        void OpenRatePrompt(int rate)
        {
            game.Do(() =>
            {
                ScreenManager._instance.setCurrentScreen(MainPage.Instance);
                MainPage.settingArray[2] = rate;
                FeedbackHelper.Default.Initialise(ScreenManager._instance, false);
            });
            game.Frames(60);
        }

        [Fact]
        public void RatePromptRateNowOpensTheStoreAndIsNotOfferedAgain()
        {
            OpenRatePrompt(0);
            Assert.Same(RatePopUp.Instance, game.Get(() => ScreenManager.updateableGameScreen));
            string said = Console(() => game.Tap(200, 470));
            Assert.Contains("StartActivity", said);
            Assert.Same(MainPage.Instance, game.Get(() => ScreenManager.updateableGameScreen));
            // Rate now stores 1, so the second prompt, opened with 1, stays on the main page.
            Assert.Equal(1, new DatabaseHelperClass().ReadGameInfo().Rate);

            OpenRatePrompt(1);
            Assert.Same(MainPage.Instance, game.Get(() => ScreenManager.updateableGameScreen));
            // Sets the stored flag back to 0, so other tests find the prompt due.
            game.Do(() =>
            {
                MainPage.settingArray[2] = 0;
                MainPage.storeSettings();
            });
        }

        [Fact]
        public void RatePromptCloseLeavesItDue()
        {
            OpenRatePrompt(0);
            game.Tap(390, 250);
            Assert.Same(MainPage.Instance, game.Get(() => ScreenManager.updateableGameScreen));
            Assert.Equal(0, game.Get(() => MainPage.settingArray[2]));
        }

        [Fact]
        public void BackKeyOnTheMainMenuAsksToExitAndTheDialogObeysItsKeys()
        {
            game.Do(() => ScreenManager._instance.setCurrentScreen(MainPage.Instance));
            game.Frames(2);
            string said = Console(() =>
            {
                game.Press(Keys.Escape);
                game.Press(Keys.Escape);
                game.Press(Keys.N);
            });
            // Splitting on the question gives one more piece than it has occurrences, so the
            // question must have printed exactly once across the three key presses.
            Assert.Equal(1, said.Split("Do you want to exit ?").Length - 1);
            Assert.DoesNotContain("MoveTaskToBack", said);
            Assert.Same(MainPage.Instance, Screen);

            said = Console(() =>
            {
                game.Press(Keys.Escape);
                game.Press(Keys.Y);
            });
            Assert.Contains("MoveTaskToBack(True)", said);
        }

        GameScreen Screen => game.Get(() => ScreenManager.updateableGameScreen);

        [Fact]
        public void BackDuringALevelAsksToQuitAndObeys()
        {
            Board board = new Board(game);
            board.Open(2);
            // The first Escape opens the quit MessageBox, and the second closes it, back to the
            // level.
            game.Press(Keys.Escape);
            game.Frames(2);
            Assert.Same(Shared.MessageBox.Instance, Screen);
            game.Press(Keys.Escape);
            Assert.Same(board.GP, Screen);

            game.Press(Keys.Escape);
            game.Frames(2);
            // A tap at (320,480) keeps the level going, while (160,480) below quits to the map.
            game.Tap(320, 480);
            Assert.Same(board.GP, Screen);

            game.Press(Keys.Escape);
            game.Frames(2);
            game.Tap(160, 480);
            Assert.Same(LevelPage.Instance, Screen);
        }

        [Fact]
        public void BackLeavesTheSummaryForTheMapAndTheMapForTheMenu()
        {
            Board board = new Board(game);
            board.Open(2);
            // FailedGame ends the level; five frames pass before Back is pressed on the summary.
            game.Do(() => board.GP.FailedGame());
            game.Frames(5);
            game.Press(Keys.Escape);
            Assert.Same(LevelPage.Instance, Screen);
            game.Press(Keys.Escape);
            Assert.Same(MainPage.Instance, Screen);
        }

        [Fact]
        public void OutOfMovesVideoGivesFiveMoves()
        {
            Board board = new Board(game);
            board.Open(2, false);
            try
            {
                // Available is static, so finally resets it to keep other tests without a video.
                Android.Gms.Ads.Reward.RewardedVideoAd.Available = true;
                game.Do(() =>
                {
                    MainPage.TotalCoins = 10;
                    GamePlay.moves = 1;
                    // As a coins video closed without its reward leaves it.
                    Activity1.free_coins = true;
                });
                // A pair of colour 1 at (8,0) and (8,1), with other colours around it, makes a
                // two-cell match that uses the last move.
                board.Place(8, 0, "Move_Block1");
                board.Place(8, 1, "Move_Block1");
                board.Place(8, 2, "Move_Block3");
                board.Place(7, 0, "Move_Block2");
                board.Place(7, 1, "Move_Block3");
                Microsoft.Xna.Framework.Vector2 cell = board.Cell(8, 0);
                game.Tap(cell.X, cell.Y);
                game.Until(() => ScreenManager.updateableGameScreen == RewardVideoPopUp.Instance, 3000);
                game.Frames(60);
                game.Tap(240, 530);
                // The tap clears free_coins, so the reward that follows counts as moves, not
                // coins.
                Assert.False(Activity1.free_coins);
                game.Do(() => game.Activity.OnRewarded(null));
                Assert.Same(board.GP, Screen);
                Assert.Equal(5, game.Get(() => GamePlay.moves));
            }
            finally
            {
                Android.Gms.Ads.Reward.RewardedVideoAd.Available = false;
            }
        }

        [Fact]
        public void FreeCoinsVideoGivesTenCoinsOnlyWhenAVideoIsThere()
        {
            Board board = new Board(game);
            board.Open(2);
            game.Tap(473 - 40, 705 - 30);
            // With no video available, the tap leaves free_coins unset.
            Assert.False(Activity1.free_coins);
            try
            {
                Android.Gms.Ads.Reward.RewardedVideoAd.Available = true;
                game.Do(() => MainPage.TotalCoins = 40);
                game.Tap(473 - 40, 705 - 30);
                Assert.True(Activity1.free_coins);
                // A reward while free_coins is set adds ten coins, 40 to 50, both in memory and in
                // the database.
                game.Do(() => game.Activity.OnRewarded(null));
                Assert.Equal(50, game.Get(() => MainPage.TotalCoins));
                Assert.Equal(50, new DatabaseHelperClass().ReadGameInfo().TotalCoins);
                game.Do(() => game.Activity.OnRewardedVideoAdClosed());

                // ironSource may send the reward after the close.
                game.Tap(473 - 40, 705 - 30);
                // Here the close comes first, yet the later reward still adds ten: 50 to 60.
                game.Do(() => game.Activity.OnRewardedVideoAdClosed());
                game.Do(() => game.Activity.OnRewardedVideoAdRewarded(new Com.Ironsource.Mediationsdk.Model.Placement(10)));
                Assert.Equal(60, game.Get(() => MainPage.TotalCoins));
            }
            finally
            {
                Android.Gms.Ads.Reward.RewardedVideoAd.Available = false;
            }
        }
    }
}
