/*
 * Hosts the game as the launcher activity. OnCreate sets up the database, builds the game object
 * and shows its view, prepares the Google Mobile Ads rewarded video, hides the system bars, starts
 * ironSource with a bottom banner, and only then runs the game loop. Reward callbacks from the ad
 * SDKs all read the static free_coins flag: when it is set they add coins through MainPage and
 * ScreenManager, otherwise they grant extra moves through GamePlay. Lifecycle overrides forward
 * pause, resume and destroy to the ad SDKs, and reapply immersive full screen when the activity
 * returns or a dialog closes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Ironsource.Adapters.Supersonicads;
using Com.Ironsource.Mediationsdk;
using Com.Ironsource.Mediationsdk.Config;
using Com.Ironsource.Mediationsdk.Logger;
using Com.Ironsource.Mediationsdk.Model;
using Com.Ironsource.Mediationsdk.Sdk;
using Com.Ironsource.Mediationsdk.Utils;
using Java.Lang;
using Microsoft.Xna.Framework;
using System;
using static Android.Gms.Ads.Reward.IRewardedVideoAdListener;
using static Com.Ironsource.Mediationsdk.Sdk.IBannerListener;
using static Com.Ironsource.Mediationsdk.Sdk.IInterstitialListener;
using static Com.Ironsource.Mediationsdk.Sdk.IOfferwallListener;
using static Com.Ironsource.Mediationsdk.Sdk.IRewardedVideoListener;

namespace Shared
{
    /// <summary>
    /// SingleInstance keeps the activity alone in its task. Listing Orientation and ScreenSize in
    /// ConfigurationChanges makes Android call OnConfigurationChanged instead of recreating the
    /// activity, so the running game and the ad views survive a rotation.
    /// </summary>
    [Activity(Label = "Toy Blast Ocean", MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/Theme.Splash", AlwaysRetainTaskState = true, LaunchMode = LaunchMode.SingleInstance, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.FontScale)]
    public class Activity1 : AndroidGameActivity, IRewardedVideoAdListener, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener,
        IRewardedVideoListener, IOfferwallListener, IInterstitialListener, IBannerListener
    {
        /// <summary>
        /// The activity whose OnCreate ran last; each OnCreate sets it.
        /// </summary>
        public static Activity1 _instance = null;
        string fullScreenID = "YOUR_ADMOB_INTERSTITIAL_ID";
        string bottomBannerID = "YOUR_ADMOB_BANNER_ID";
        public string rewarded_videoID = "YOUR_ADMOB_REWARDED_VIDEO_ID";

        /// <summary>
        /// Passed to ironSource through SetPluginData as the framework version, next to the SDK's
        /// own version.
        /// </summary>
        public string YOUR_XAMARIN_FRAMEWORK_VERSION = "9.1.7.0";
        /// <summary>
        /// Key handed to IronSource.Init in IronSourceInitialize.
        /// </summary>
        private string APP_KEY = "YOUR_IRONSOURCE_APP_KEY";

        public string test_device_id = "YOUR_TEST_DEVICE_ID";
        public string userAgent = "";

        /// <summary>
        /// Google Mobile Ads rewarded video object. OnResume, OnPause and OnDestroy dereference it,
        /// so CreateAd must run in OnCreate before any of them.
        /// </summary>
        public IRewardedVideoAd reward;
        /// <summary>
        /// Full-screen container whose gravity pins the ironSource banner to the bottom centre,
        /// layered over the game view by CreateBannerAd.
        /// </summary>
        public LinearLayout layoutBottom;
        IronSourceBannerLayout mIronSourceBannerLayout;

        /// <summary>
        /// Selects what a finished rewarded video pays: true means coins, false means extra moves.
        /// It is static so UnityAdListener and every reward callback read the same value. OnCreate
        /// resets it, and OnRewardedVideoClosed leaves it false.
        /// </summary>
        public static bool free_coins = false;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            userAgent = "";
            // Set before Start is constructed, so any code run while the game is built can already
            // reach this activity.
            _instance = this;
            // The database is created before the game object exists.
            new DBHelper.DatabaseHelperClass().CreateDatabase();
            Start game = new Start();
            // The game exposes its Android view as a View service, which becomes the content view;
            // the banner is added on top of it later with AddContentView.
            SetContentView((View)game.Services.GetService(typeof(View)));
            // Runs in OnCreate, so reward is non-null by the time OnStart and OnResume run.
            CreateAd();
            Do_full_screen();
            free_coins = false;
            // Keeps the screen from dimming while this window is shown.
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            // Listeners are registered before IronSource.Init, so callbacks sent during startup
            // reach this class. The banner is created after Init.
            IronSourceInitialize();
            // Run comes last, once the views and the ad SDKs are in place.
            game.Run();
        }
        void IronSourceInitialize()
        {
            IronSource.SetRewardedVideoListener(this);
            IronSource.SetOfferwallListener(this);
            IronSource.SetInterstitialListener(this);
            // Tags the SDK with the Xamarin plugin name, IronSourceUtils.SDKVersion and
            // YOUR_XAMARIN_FRAMEWORK_VERSION.
            ConfigFile.GetConfigFile().SetPluginData("Xamarin", IronSourceUtils.SDKVersion, YOUR_XAMARIN_FRAMEWORK_VERSION);
            SupersonicConfig.ConfigObj.ClientSideCallbacks = true;
            IronSource.Init(this, APP_KEY);
            CreateBannerAd();
        }
        public void CreateBannerAd()
        {
            mIronSourceBannerLayout = IronSource.CreateBanner(this, ISBannerSize.Banner);
            layoutBottom = new LinearLayout(this);
            layoutBottom.SetHorizontalGravity(GravityFlags.Center);
            layoutBottom.SetVerticalGravity(GravityFlags.Bottom);
            layoutBottom.AddView(mIronSourceBannerLayout);
            // -1 for width and height is MatchParent. The container therefore covers the screen,
            // and its bottom gravity puts the banner on the bottom edge.
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(-1, -1);
            AddContentView(layoutBottom, layoutParams);
            // The listener is attached before LoadBanner, so load results go to the
            // IBannerListener methods below.
            mIronSourceBannerLayout.BannerListener = this;
            IronSource.LoadBanner(mIronSourceBannerLayout);
            mIronSourceBannerLayout.Visibility = ViewStates.Visible;
            layoutBottom.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Gets the shared rewarded video object from MobileAds and routes its events to this
        /// activity's IRewardedVideoAdListener methods.
        /// </summary>
        private void CreateAd()
        {
            reward = MobileAds.GetRewardedVideoAdInstance(this);
            reward.RewardedVideoAdListener = this;
        }
      
        /// <summary>
        /// Mirrors the new orientation into ScreenManager so it can lay out again. Nothing is done
        /// until a ScreenManager instance exists.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            if (ScreenManager._instance != null)
            {
                if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    ScreenManager._instance.screen_orientation = ScreenManager.Orientation.Landscape;
                }
                else
                {
                    ScreenManager._instance.screen_orientation = ScreenManager.Orientation.Portrait;
                }
                // Called after screen_orientation is assigned, so it sees the new value.
                ScreenManager._instance.UpdateConfiguration();
            }

 
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Pays out a Google rewarded video. In coins mode it adds a fixed 10, ignoring the reward
        /// item's amount: 40 coins become 50, the total is saved with storeLevelAndTotalScore(2,
        /// …), and RewardCoin(10) shows it. In moves mode GamePlay grants the moves instead.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
            if (free_coins)
            {
                MainPage.TotalCoins += 10;
                MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                ScreenManager._instance.RewardCoin(10);
            }
            else
            {
                Toy_Blast.GamePlay.Instance.RewardUserMoves();
            }
        }
        /// <summary>
        /// If the player closes a moves video before being rewarded, GamePlay is told so it can go
        /// on without the moves. A closed coins video keeps free_coins, since ironSource may send
        /// its reward after the close; the moves video clears it when it is asked for.
        /// </summary>
        public void OnRewardedVideoAdClosed()
        {
            if (!free_coins)
            {
                if (!Toy_Blast.GamePlay.is_user_rewarded)
                {
                    Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();
                }
            }
        }
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
        }
        public void OnRewardedVideoAdLeftApplication()
        {

        }
        public void OnRewardedVideoAdLoaded()
        {
        }
        public void OnRewardedVideoAdOpened()
        {
            
        }
        public void OnRewardedVideoStarted()
        {
        }
        
        /// <summary>
        /// Keeps both ad SDKs in step with the activity. Immersive mode is reapplied because the
        /// system bars can come back while the app is in the background.
        /// </summary>
        protected override void OnResume()
        {
            reward.Resume();
            Do_full_screen();
            base.OnResume();
            IronSource.OnResume(this);
        }
        protected override void OnPause()
        {
            reward.Pause();
            base.OnPause();
            IronSource.OnPause(this);
        }
        protected override void OnStart()
        {
            Do_full_screen();
            base.OnStart();
        }
        protected override void OnDestroy()
        {
            reward.Destroy();
            base.OnDestroy();
        }
        /// <summary>
        /// Cancelling a dialog can bring the system bars back, so full screen is set again;
        /// OnDismiss does the same.
        /// </summary>
        public void OnCancel(IDialogInterface dialog)
        {
            Do_full_screen();
        }
        /// <summary>
        /// ORs the flags into the decor view's current visibility, so flags already set are kept.
        /// ImmersiveSticky lets a swipe show the bars briefly before they hide again.
        /// </summary>
        public void Do_full_screen()
        {
            int uiOptions = (int)Window.DecorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LowProfile;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        #region IRewardedVideoListener(IRewardedVideoAdListener) methods

        /// <summary>
        /// Whatever p0 is, free_coins is false when this returns, so the next video defaults to
        /// moves. Only when p0 is false in moves mode is GamePlay told of a close without reward,
        /// and only if is_user_rewarded is not yet set.
        /// </summary>
        public void OnRewardedVideoClosed(bool p0)
        {
            if (!p0)
            {
                if (!free_coins)
                {
                    if (!Toy_Blast.GamePlay.is_user_rewarded)
                    {
                        Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();
                    }

                }
                else
                {
                    free_coins = false;
                }
            }
            else
            {
                free_coins = false;
            }
           
        }
        public void OnRewardedVideoFailedToLoad()
        {
            
        }
        /// <summary>
        /// Same payout as OnRewarded: 10 coins in coins mode, otherwise moves. p0 and p1 are not
        /// read.
        /// </summary>
        public void OnRewardedVideoFinished(int p0, string p1)
        {
            if (free_coins)
            {
                MainPage.TotalCoins += 10;
                MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                ScreenManager._instance.RewardCoin(10);
            }
            else
            {
                Toy_Blast.GamePlay.Instance.RewardUserMoves();
            }
        }
        public void OnRewardedVideoLoaded()
        {
            
        }
        public void OnRewardedVideoShown()
        {
            
        }
        #endregion


        #region IDialogInterfaceOnDismissListener implementation
        public void OnDismiss(IDialogInterface dialog)
        {
            Do_full_screen();
        }
        #endregion

        public void OnInitialized()
        {
        }

        public void OnCancel()
        {
            
        }
        public void OnSuccess(Java.Lang.Object result)
        {
           
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }


        #region IBannerListener
        public void OnBannerAdClicked()
        {
        }
        public void OnBannerAdLeftApplication()
        {
        }
        public void OnBannerAdLoaded()
        {
        }
        public void OnBannerAdLoadFailed(IronSourceError p0)
        {
        }
        public void OnBannerAdScreenDismissed()
        {
        }
        public void OnBannerAdScreenPresented()
        {
        }
        #endregion

        #region IInterstitialAdListener
        public void OnInterstitialAdClicked()
        {
        }
        public void OnInterstitialAdClosed()
        {
        }
        public void OnInterstitialAdLoadFailed(IronSourceError p0)
        {

        }
        public void OnInterstitialAdOpened()
        {
        }
        public void OnInterstitialAdReady()
        {
        }
        public void OnInterstitialAdShowFailed(IronSourceError p0)
        {
        }
        public void OnInterstitialAdShowSucceeded()
        {
        }
        #endregion

        #region IOfferwallListener
        /// <summary>
        /// Returns true for every credit without changing the coin total.
        /// </summary>
        public bool OnOfferwallAdCredited(int p0, int p1, bool p2)
        {
            return true;
        }
        public void OnOfferwallAvailable(bool available)
        {
        }
        public void OnOfferwallClosed()
        {
        }
        public void OnOfferwallOpened()
        {
        }
        public void OnOfferwallShowFailed(IronSourceError p0)
        {
        }
        public void OnGetOfferwallCreditsFailed(IronSourceError p0)
        {
        }
        #endregion

        #region IRewardedVideoListener
        public void OnRewardedVideoAdClicked(Placement placement)
        {
        }
        public void OnRewardedVideoAdEnded()
        {
        }
        /// <summary>
        /// Pays out an ironSource video. In coins mode the amount comes from the placement: one
        /// worth 25 adds 25 to TotalCoins and passes 25 to RewardCoin. Otherwise the moves are
        /// granted.
        /// </summary>
        public void OnRewardedVideoAdRewarded(Placement p0)
        {
            if (free_coins)
            {
                MainPage.TotalCoins += p0.RewardAmount;
                MainPage.storeLevelAndTotalScore(2, MainPage.TotalCoins);
                ScreenManager._instance.RewardCoin(p0.RewardAmount);
            }
            else
            {
                Toy_Blast.GamePlay.Instance.RewardUserMoves();
            }
        }
        public void OnRewardedVideoAdShowFailed(IronSourceError error)
        {
            
        }
        public void OnRewardedVideoAdStarted()
        {
        }
        public void OnRewardedVideoAvailabilityChanged(bool available)
        {
        }
        #endregion
    }
}
