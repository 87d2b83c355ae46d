using Android.Content;
using Shared;

namespace Shared.Helpers
{
    /// <summary>
    /// Offers the rate prompt after the splash and every 25th level until the game is rated.
    /// </summary>
    public sealed class FeedbackHelper
    {
        public static readonly FeedbackHelper Default = new FeedbackHelper();

        public string Message = "Enjoying the game?#Please rate it#in the store.";

        FeedbackHelper()
        {
        }

        public void Initialise(ScreenManager screenManager, bool fromGame)
        {
            if (MainPage.settingArray[2] == 0)
            {
                screenManager.setCurrentScreen(RatePopUp.Instance, true);
            }
        }

        /// <summary>
        /// Opens the game's store page and stops further prompts.
        /// </summary>
        public void Review()
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
            Activity1._instance.StartActivity(new Intent(Intent.ActionView, uri));
            MainPage.settingArray[2] = 1;
            MainPage.storeSettings();
        }
    }
}
