// Stands in for the AdMob SDK (Android.Gms.Ads): no ad is ever loaded and no callback fires by itself.
using Android.Content;
using Android.Gms.Ads.Reward;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context)
        {
            return new RewardedVideoAd();
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardedVideoAd
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
        void Resume();
        void Pause();
        void Destroy();
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
    }

    public interface IRewardItem
    {
    }

    public class RewardedVideoAd : IRewardedVideoAd
    {
        // Never set by the stand-in; a test sets it to make a video count as loaded.
        public static volatile bool Available;

        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }

        public bool IsLoaded
        {
            get { return Available; }
        }

        /// <summary>
        /// Loads nothing and never calls the listener, where the SDK reports
        /// OnRewardedVideoAdLoaded or OnRewardedVideoAdFailedToLoad.
        /// </summary>
        public void LoadAd(string adUnitId, AdRequest request)
        {
        }

        public void Show()
        {
        }

        public void Resume()
        {
        }

        public void Pause()
        {
        }

        public void Destroy()
        {
        }
    }
}
