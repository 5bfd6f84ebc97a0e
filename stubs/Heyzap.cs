// Stand-in for the Heyzap ad service: it contacts nothing. A fetched tag is available at once, and
// showing a video ad records that it would be shown.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 1;
    public static void start(string publisherId, int flags) { }
}

public static class HZVideoAd
{
    static readonly HashSet<string> fetched = new HashSet<string>();
    public static void fetch(string tag) => fetched.Add(tag);
    public static bool isAvailable(string tag) => fetched.Contains(tag);
    public static void show(string tag) => Engine.Record("video ad shown (" + tag + ")");
}
