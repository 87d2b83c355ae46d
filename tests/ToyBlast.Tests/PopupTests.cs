using System;
using System.IO;
using DBHelper;
using Shared;
using Shared.Helpers;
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

        static string Console(Action action)
        {
            TextWriter old = System.Console.Out;
            StringWriter writer = new StringWriter();
            System.Console.SetOut(writer);
            try { action(); }
            finally { System.Console.SetOut(old); }
            return writer.ToString();
        }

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
            Assert.Equal(1, new DatabaseHelperClass().ReadGameInfo().Rate);

            OpenRatePrompt(1);
            Assert.Same(MainPage.Instance, game.Get(() => ScreenManager.updateableGameScreen));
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
        public void BackOnTheMainMenuAsksToExit()
        {
            game.Do(() => ScreenManager._instance.setCurrentScreen(MainPage.Instance));
            game.Frames(2);
            string said = Console(() => game.Do(() => ScreenManager._instance.onBackKey()));
            Assert.Contains("AlertDialog", said);
        }
    }
}
