// Stand-in for the Supersonic rewarded-video SDK: once initialized a video is always available;
// showing one raises opened at once, then on the next frame rewarded and closed, as when the
// player has watched it to the end. Nothing is shown and nothing is fetched.
using System;
using UnityEngine;

public class Supersonic
{
    public static Supersonic Agent { get; } = new Supersonic();

    bool initialized;

    public void start() { }

    public void initRewardedVideo(string appKey, string userId)
    {
        initialized = true;
        SupersonicEvents.Initialized();
    }

    public bool isRewardedVideoAvailable() => initialized;

    public void showRewardedVideo()
    {
        if (!initialized) { Debug.LogWarning("Supersonic: no rewarded video is available."); return; }
        SupersonicEvents.Opened();
        Action end = null;
        end = () => { Host.frameHooks.Remove(end); SupersonicEvents.Watched(new SupersonicPlacement()); };
        Host.frameHooks.Add(end);
    }
}

public class SupersonicPlacement { }

public class SupersonicError { }

public static class SupersonicEvents
{
    public static event Action onRewardedVideoInitSuccessEvent;
#pragma warning disable CS0067 // initialization never fails here
    public static event Action<SupersonicError> onRewardedVideoInitFailEvent;
#pragma warning restore CS0067
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onVideoAvailabilityChangedEvent;
    public static event Action onVideoStartEvent;
    public static event Action onVideoEndEvent;

    internal static void Initialized() { onRewardedVideoInitSuccessEvent?.Invoke(); onVideoAvailabilityChangedEvent?.Invoke(true); }
    internal static void Opened() { onRewardedVideoAdOpenedEvent?.Invoke(); onVideoStartEvent?.Invoke(); }

    internal static void Watched(SupersonicPlacement placement)
    {
        onRewardedVideoAdRewardedEvent?.Invoke(placement);
        onVideoEndEvent?.Invoke();
        onRewardedVideoAdClosedEvent?.Invoke();
    }
}
