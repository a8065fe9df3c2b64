// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: it
// is ready once initialized, and each banner or interstitial call only logs.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady() => isInitialized;

        public static void Load(string placementId) => Console.WriteLine("Advertisement.Load " + placementId);

        public static void Show(string placementId) => Console.WriteLine("Advertisement.Show " + placementId);

        public static class Banner
        {
            public static void Show(string placementId) => Console.WriteLine("Advertisement.Banner.Show " + placementId);

            public static void Hide() => Console.WriteLine("Advertisement.Banner.Hide");
        }
    }
}
