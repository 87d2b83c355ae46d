/*
 * Receives Unity Ads events and pays out only when the "rewardedVideo" placement finishes with the
 * Completed state. Like Activity1's handlers, it reads Activity1.free_coins: when set, it gives a
 * fixed 10 coins, saved through storeLevelAndTotalScore and shown by ScreenManager; otherwise
 * GamePlay grants extra moves. Skipped or failed videos pay nothing.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.OS;
using Com.Unity3d.Ads;
using Java.Lang;
using System;

namespace Shared
{
    public class UnityAdListener : Java.Lang.Object, IUnityAdsListener
    {
        public void OnUnityAdsError(UnityAds.UnityAdsError p0, string p1)
        {
            
        }
        public void OnUnityAdsFinish(string p0, UnityAds.FinishState p1)
        {
            if(p0== "rewardedVideo")
            {
                if (p1 == UnityAds.FinishState.Completed)
                {
                    if (Activity1.free_coins)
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
            }
           
        }
        public void OnUnityAdsReady(string p0)
        {
            
        }
        public void OnUnityAdsStart(string p0)
        {
            
        }
    }
}
