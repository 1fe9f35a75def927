// Plain stand-in for the ad service's SDK, not the SDK itself: no ad is fetched or shown. A rewarded
// video is cached at once when asked for, and showing a cached one plays it to its end.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation TurnComplete = new CBLocation();
    }

    public static class Chartboost
    {
        private static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static event Action<CBLocation> didCacheRewardedVideo;
        /// <summary>The location, and the reward set up for it on the service: none here, so 0.</summary>
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool hasRewardedVideo(CBLocation location) => cached.Contains(location);

        public static void cacheRewardedVideo(CBLocation location)
        {
            cached.Add(location);
            didCacheRewardedVideo?.Invoke(location);
        }

        /// <summary>A cached video plays to its end and is used up; with none cached nothing happens.</summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (!cached.Remove(location)) return;
            didCompleteRewardedVideo?.Invoke(location, 0);
        }
    }
}
