// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network; an ad shown starts at once and finishes on the next frame.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        /// <summary>The placement that Show without an id plays.</summary>
        public const string DefaultPlacement = "video";

        private static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        // Ads that started: placement and the frame count at the start.
        private static readonly List<(string placementId, int frame)> showing = new List<(string, int)>();
        private static Pump pump;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static void AddListener(IUnityAdsListener listener)
        {
            listeners.Add(listener);
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show()
        {
            Show(DefaultPlacement);
        }

        /// <summary>Tells the listeners that the ad started; they hear that it finished on the next frame.</summary>
        public static void Show(string placementId)
        {
            if (!isInitialized)
            {
                foreach (IUnityAdsListener l in Listeners())
                {
                    l.OnUnityAdsDidError("Unity Ads is not initialized");
                }
                return;
            }
            if (pump == null)
            {
                pump = new GameObject("UnityAds").AddComponent<Pump>();
            }
            showing.Add((placementId, Input.frames));
            foreach (IUnityAdsListener l in Listeners())
            {
                l.OnUnityAdsDidStart(placementId);
            }
        }

        /// <summary>The listeners, less those whose script was destroyed (as when a test builds a new scene).</summary>
        private static IUnityAdsListener[] Listeners()
        {
            listeners.RemoveAll(l => l is Object o && o == null);
            return listeners.ToArray();
        }

        /// <summary>Finishes the ads that started before the last frame ended.</summary>
        private static void FinishDue()
        {
            foreach ((string placementId, int frame) ad in showing.ToArray())
            {
                if (ad.frame < Input.frames)
                {
                    showing.Remove(ad);
                    foreach (IUnityAdsListener l in Listeners())
                    {
                        l.OnUnityAdsDidFinish(ad.placementId, ShowResult.Finished);
                    }
                }
            }
        }

        /// <summary>A hidden script whose Update delivers the finished ads, as the ad service calls back during a frame.</summary>
        private class Pump : MonoBehaviour
        {
            private void Update()
            {
                FinishDue();
            }
        }
    }
}
