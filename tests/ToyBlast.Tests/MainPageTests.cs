/*
 * Drives the main menu through the shared game fixture and checks two things: that its buttons
 * change screens and settings, and that settings and progress are written to the database and read
 * back. Each test acts on the game thread with game.Do, taps screen points, and reads state back
 * with game.Get. Database checks build a fresh DatabaseHelperClass each time, so they see what was
 * stored rather than what is in memory. The tests share the Game collection, so xUnit runs them
 * one after another against the same static game state.
 */
using DBHelper;
using Microsoft.Xna.Framework.Media;
using Shared;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    [Collection("Game")]
    public class MainPageTests
    {
        readonly GameFixture game;

        public MainPageTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// Switches screens on the game thread, then lets two frames pass so the switch has taken
        /// effect before any tap reaches the page.
        /// </summary>
        void ToMainPage()
        {
            game.Do(() => ScreenManager._instance.setCurrentScreen(MainPage.Instance));
            game.Frames(2);
        }

        [Fact]
        public void PlayOpensTheLevelMap()
        {
            ToMainPage();
            game.Tap(240, 500);
            game.Frames(2);
            Assert.Same(LevelPage.Instance, game.Get(() => ScreenManager.updateableGameScreen));
        }

        [Fact]
        public void MusicToggleStopsTheMusicAndIsSaved()
        {
            ToMainPage();
            game.Do(() =>
            {
                // The test treats music setting 0 as on: it clears the setting and starts the
                // music, so the first tap has something to stop.
                MainPage.settingArray[1] = 0;
                AudioManager.PlayMusic("music", true);
            });
            Assert.Equal(MediaState.Playing, game.Get(() => MediaPlayer.State));

            // Each tap on the same point flips the setting. The first sets it to 1 and stops the
            // music; the second sets it back to 0 and the music plays again.
            game.Tap(320, 660);
            Assert.Equal(1, game.Get(() => MainPage.settingArray[1]));
            Assert.NotEqual(MediaState.Playing, game.Get(() => MediaPlayer.State));
            Assert.Equal(1, new DatabaseHelperClass().ReadGameInfo().Music);

            game.Tap(320, 660);
            Assert.Equal(0, new DatabaseHelperClass().ReadGameInfo().Music);
            Assert.Equal(MediaState.Playing, game.Get(() => MediaPlayer.State));
        }

        [Fact]
        public void EffectsToggleIsSavedAndReadBack()
        {
            ToMainPage();
            game.Do(() => MainPage.settingArray[0] = 0);
            game.Tap(160, 660);
            Assert.Equal(1, new DatabaseHelperClass().ReadGameInfo().Effects);
            // Clearing the value in memory and then calling GetCScoreList shows that GetCScoreList
            // reloads the effects setting from the database, since the stored 1 comes back.
            game.Do(() =>
            {
                MainPage.settingArray[0] = 0;
                MainPage.GetCScoreList();
            });
            Assert.Equal(1, game.Get(() => MainPage.settingArray[0]));
            game.Tap(160, 660);
            Assert.Equal(0, new DatabaseHelperClass().ReadGameInfo().Effects);
        }

        [Fact]
        public void ProgressSurvivesARestart()
        {
            // Stores the level, coins, one level's stars and score and a power count, wipes them
            // in memory, then reloads them with GetCScoreList and expects the stored values back.
            game.Do(() =>
            {
                MainPage.LevelNumber = 7;
                MainPage.storeLevelAndTotalScore(1, 345);
                GamePlay.levelNumber = 6;
                GamePlay.levelStar = 2;
                GamePlay.levelScore = 4000;
                MainPage.storeCoinForLevel();
                // A second, lower result for level 6 is stored after the first. The checks below
                // expect 2 stars and 4000 points, so the better result is the one kept.
                GamePlay.levelStar = 1;
                GamePlay.levelScore = 3000;
                MainPage.storeCoinForLevel();
                MainPage.UpdateDatabaseInfo(1, 4, 2, 345);

                MainPage.LevelNumber = 1;
                MainPage.TotalCoins = 0;
                MainPage._power_count[1] = 0;
                // Star list index 5 holds level 6: after the reload it must show the 2 stars
                // stored for that level.
                MainPage.Instance.adventure_starList_[5] = 0;
                MainPage.GetCScoreList();
            });
            Assert.Equal(7, game.Get(() => MainPage.LevelNumber));
            Assert.Equal(345, game.Get(() => MainPage.TotalCoins));
            Assert.Equal(4, game.Get(() => MainPage._power_count[1]));
            Assert.Equal(2, game.Get(() => MainPage.Instance.adventure_starList_[5]));
            Assert.Equal(4000, new DatabaseHelperClass().ReadLevelInfo(6).Score);
            // A level that was never stored reads back as null.
            Assert.Null(new DatabaseHelperClass().ReadLevelInfo(200));
        }
    }
}
