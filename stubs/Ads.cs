// Stand-ins for the Heyzap, StartApp and Google Mobile Ads plug-ins: no ads are served; most calls print what they did.
using System;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int flags) => Console.WriteLine("Heyzap started " + publisherId);
    }

    public class HZBannerShowOptions { public string Position; }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) => Console.WriteLine("Heyzap banner at " + options.Position);
    }

    /// <summary>Fetch makes one ad available a frame later; Show shows it and uses it up.</summary>
    public class HZAd<T>
    {
        static float? fetched;
        public static bool IsAvailable() => fetched < Engine.time;

        public static void Fetch()
        {
            Console.WriteLine(typeof(T).Name + " fetched");
            fetched ??= Engine.time;
        }

        public static void Show()
        {
            Console.WriteLine(typeof(T).Name + (IsAvailable() ? " shown" : ": none to show"));
            fetched = null;
        }
    }

    public class HZVideoAd : HZAd<HZVideoAd> { }
    public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener { }
        public interface VideoListener { }
        public static void init() => Console.WriteLine("StartApp initialised");
        public static void loadAd() => Console.WriteLine("StartApp ad loaded");
        public static void showSplash() => Console.WriteLine("StartApp splash shown");
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }

    public class AdSize { public static readonly AdSize SmartBanner = new(); }
    public class AdRequest { public class Builder { public AdRequest Build() => new(); } }

    /// <summary>
    /// LoadAd does nothing in this stub, unlike Google Mobile Ads, where it requests an ad and
    /// loads it into the banner view.
    /// </summary>
    public class BannerView(string adUnitId, AdSize size, AdPosition position) { public void LoadAd(AdRequest request) { } }
}
