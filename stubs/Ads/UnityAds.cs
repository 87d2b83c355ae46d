// Stands in for the Unity Ads SDK (Com.Unity3d.Ads): the game only implements its listener.
namespace Com.Unity3d.Ads
{
    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsStart(string placementId);
        void OnUnityAdsFinish(string placementId, UnityAds.FinishState result);
        void OnUnityAdsError(UnityAds.UnityAdsError error, string message);
    }

    public static class UnityAds
    {
        public enum FinishState
        {
            Error,
            Skipped,
            Completed
        }

        public enum UnityAdsError
        {
            NotInitialized,
            InternalError
        }
    }
}
