// Plain stand-in for the Google Mobile Ads plugin (an ad service that can't be had here): it keeps
// the settings it is given, the unit IDs last set and a banner's visible flag, and plays out an
// interstitial's load, show and close at once. Nothing is fetched and no banner event is raised
// by itself.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoogleGender { Unknown, Male, Female }

public enum AndroidMonth { JANUARY, FEBRUARY, MARCH, APRIL, MAY, JUNE, JULY, AUGUST, SEPTEMBER, OCTOBER, NOVEMBER, DECEMBER }

public enum GADBannerSize { BANNER, SMART_BANNER }

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded = delegate { };
    public static event Action OnInterstitialOpened = delegate { };
    public static event Action OnInterstitialClosed = delegate { };
    public static event Action OnInterstitialLeftApplication = delegate { };

    public static string BannersUnitID { get; private set; }
    public static string InterstisialsUnitID { get; private set; }
    public static bool IsInterstitialReady { get; private set; }
    public static List<GoogleMobileAdBanner> Banners { get; } = new List<GoogleMobileAdBanner>();

    internal static void Reset()
    {
        OnInterstitialLoaded = OnInterstitialOpened = OnInterstitialClosed = OnInterstitialLeftApplication = delegate { };
        BannersUnitID = InterstisialsUnitID = null;
        IsInterstitialReady = false;
        Banners.Clear();
    }

    public static void Init() { }
    public static void SetGender(GoogleGender gender) { }
    public static void AddKeyword(string keyword) { }
    public static void SetBirthday(int year, AndroidMonth month, int day) { }
    public static void TagForChildDirectedTreatment(bool tag) { }
    public static void AddTestDevice(string deviceId) { }

    /// <summary>
    /// Only the Android ID is kept; the ios and wp8 arguments are ignored, whereas the plugin picks
    /// the ID for the running platform.
    /// </summary>
    public static void SetBannersUnitID(string android, string ios, string wp8) { BannersUnitID = android; }
    public static void SetInterstisialsUnitID(string android, string ios, string wp8) { InterstisialsUnitID = android; }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        var banner = new GoogleMobileAdBanner { UnitID = BannersUnitID };
        Banners.Add(banner);
        return banner;
    }

    /// <summary>
    /// The ad is ready at once and OnInterstitialLoaded fires inside this call, while the plugin
    /// fetches the ad and raises the event later.
    /// </summary>
    public static void LoadInterstitialAd()
    {
        IsInterstitialReady = true;
        OnInterstitialLoaded();
    }

    public static void ShowInterstitialAd()
    {
        if (!IsInterstitialReady) return;
        IsInterstitialReady = false;
        OnInterstitialOpened();
        OnInterstitialClosed();
    }
}

public class GoogleMobileAdBanner
{
    public event Action<GoogleMobileAdBanner> OnLoadedAction = delegate { };
    public event Action<GoogleMobileAdBanner> OnFailedLoadingAction = delegate { };
    public event Action<GoogleMobileAdBanner> OnOpenedAction = delegate { };
    public event Action<GoogleMobileAdBanner> OnClosedAction = delegate { };
    public event Action<GoogleMobileAdBanner> OnLeftApplicationAction = delegate { };

    public bool ShowOnLoad { get; set; } = true;
    public bool IsVisible { get; private set; }
    public string UnitID { get; internal set; }

    public void Show() { IsVisible = true; }
    public void Hide() { IsVisible = false; }
    public void Refresh() { }
}
