// Stands in for the ironSource SDK (Com.Ironsource.*): nothing is ever ready and no callback fires by itself.
using Android.App;
using Android.Views;
using Com.Ironsource.Mediationsdk.Sdk;

namespace Com.Ironsource.Mediationsdk
{
    public static class IronSource
    {
        // Never set by the stand-in; a test sets it to make a rewarded video count as available.
        public static volatile bool Available;

        public static bool IsRewardedVideoAvailable
        {
            get { return Available; }
        }

        public static bool IsInterstitialReady
        {
            // Always false here, whereas the SDK gives true once an interstitial asked for by
            // LoadInterstitial has loaded.
            get { return false; }
        }

        public static void SetRewardedVideoListener(IRewardedVideoListener listener)
        {
        }

        public static void SetOfferwallListener(IOfferwallListener listener)
        {
        }

        public static void SetInterstitialListener(IInterstitialListener listener)
        {
        }

        public static void Init(Activity activity, string appKey)
        {
        }

        public static IronSourceBannerLayout CreateBanner(Activity activity, ISBannerSize size)
        {
            return new IronSourceBannerLayout();
        }

        /// <summary>
        /// Loads nothing, so the banner's BannerListener never gets OnBannerAdLoaded or
        /// OnBannerAdLoadFailed, as it would from the SDK.
        /// </summary>
        public static void LoadBanner(IronSourceBannerLayout banner)
        {
        }

        public static void OnResume(Activity activity)
        {
        }

        public static void OnPause(Activity activity)
        {
        }

        public static void LoadInterstitial()
        {
        }

        public static void ShowInterstitial()
        {
        }

        /// <summary>
        /// Shows nothing, so OnRewardedVideoAdRewarded, which the SDK calls with the placement
        /// after a watched video, never reaches the game.
        /// </summary>
        public static void ShowRewardedVideo()
        {
        }
    }

    public class IronSourceBannerLayout : View
    {
        public IBannerListener BannerListener { get; set; }
    }

    public class ISBannerSize
    {
        public static ISBannerSize Banner { get; } = new ISBannerSize();
    }
}

namespace Com.Ironsource.Mediationsdk.Config
{
    public class ConfigFile
    {
        private static readonly ConfigFile configFile = new ConfigFile();

        public static ConfigFile GetConfigFile()
        {
            return configFile;
        }

        public void SetPluginData(string pluginType, string pluginVersion, string pluginFrameworkVersion)
        {
        }
    }
}

namespace Com.Ironsource.Mediationsdk.Utils
{
    public static class IronSourceUtils
    {
        public static string SDKVersion
        {
            get { return "stand-in"; }
        }
    }
}

namespace Com.Ironsource.Adapters.Supersonicads
{
    public class SupersonicConfig
    {
        public static SupersonicConfig ConfigObj { get; } = new SupersonicConfig();

        public bool ClientSideCallbacks { get; set; }
    }
}

namespace Com.Ironsource.Mediationsdk.Logger
{
    public class IronSourceError
    {
    }
}

namespace Com.Ironsource.Mediationsdk.Model
{
    public class Placement
    {
        public Placement(int rewardAmount)
        {
            RewardAmount = rewardAmount;
        }

        public int RewardAmount { get; }
    }
}

namespace Com.Ironsource.Mediationsdk.Sdk
{
    using Com.Ironsource.Mediationsdk.Logger;
    using Com.Ironsource.Mediationsdk.Model;

    public interface IRewardedVideoListener
    {
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAvailabilityChanged(bool available);
        void OnRewardedVideoAdStarted();
        void OnRewardedVideoAdEnded();
        void OnRewardedVideoAdRewarded(Placement placement);
        void OnRewardedVideoAdShowFailed(IronSourceError error);
        void OnRewardedVideoAdClicked(Placement placement);
    }

    public interface IOfferwallListener
    {
        void OnOfferwallAvailable(bool available);
        void OnOfferwallOpened();
        void OnOfferwallShowFailed(IronSourceError error);
        bool OnOfferwallAdCredited(int credits, int totalCredits, bool totalCreditsFlag);
        void OnGetOfferwallCreditsFailed(IronSourceError error);
        void OnOfferwallClosed();
    }

    public interface IInterstitialListener
    {
        void OnInterstitialAdReady();
        void OnInterstitialAdLoadFailed(IronSourceError error);
        void OnInterstitialAdOpened();
        void OnInterstitialAdClosed();
        void OnInterstitialAdShowSucceeded();
        void OnInterstitialAdShowFailed(IronSourceError error);
        void OnInterstitialAdClicked();
    }

    public interface IBannerListener
    {
        void OnBannerAdLoaded();
        void OnBannerAdLoadFailed(IronSourceError error);
        void OnBannerAdClicked();
        void OnBannerAdScreenPresented();
        void OnBannerAdScreenDismissed();
        void OnBannerAdLeftApplication();
    }
}
