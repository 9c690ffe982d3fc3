// Stand-in for the Unity Ads service: no ad is shown, and Show writes one line saying an ad was asked for.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId, bool testMode) => Advertisement.gameId = gameId;

        public static void Show() => Console.WriteLine("Advertisement.Show: an ad was asked for (game " + gameId + "); the stand-in shows none");
    }
}
