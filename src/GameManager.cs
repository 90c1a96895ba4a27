/*
 * Sets up the Google Mobile Ad plugin when the game starts: it picks banner and interstitial unit
 * IDs at random, preloads an interstitial and creates a bottom banner that stays hidden until
 * asked for. Other scripts then call the static ShowBanner, HideBanner and ShowInterStitial, which
 * rely on the static bannerView set up in Awake. Awake runs before Start, so the banner exists by
 * the time Start hides it, and DontDestroyOnLoad keeps this object and its ad handlers alive
 * across scenes. Each time an interstitial closes, a fresh ID is drawn and the next one is loaded.
 * In the editor the static calls only log.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
    public AudioClip SoundTheme;
    /// <summary>
    /// Set by CreateBanner in Awake; the static Show/Hide calls use it, so they depend on Awake
    /// having run first.
    /// </summary>
    public static GoogleMobileAdBanner bannerView;
    static AudioSource myAu;
    public static int numAdsShow;    
    public AudioClip[] backMusic;
    public AudioClip[] Au_good;
    public AudioClip[] Au_bad;
    static GameObject _HomeDialog;
    static GameObject _QuitDialog;
    /// <summary>
    /// Each random draw picks one of these pairs: either both extra IDs or both main IDs.
    /// </summary>
    private string MAIN_BANNERID = "YOUR_MAIN_BANNER_UNIT_ID";
    private string EXTR_BANNERID = "YOUR_EXTRA_BANNER_UNIT_ID";
    private string MAIN_INTERSTITIALID = "YOUR_MAIN_INTERSTITIAL_UNIT_ID";
    private string EXTR_INTERSTITIALID = "YOUR_EXTRA_INTERSTITIAL_UNIT_ID";

    public static string nextLevelname;
    
    public GameObject WinnerEffect;
    public GameObject QuitDialog;

    public static GameManager main = null;

    [HideInInspector]
    public bool firstPlay;
    
    [HideInInspector]
    public bool isShowingInsterstitial;
    [HideInInspector]
    public int randomInterstitial;
    public string myURL = "https://store.example/developer/sample-studio";

    /// <summary>
    /// Start copies the inspector arrays here so that static code can reach them.
    /// </summary>
    static AudioClip[] Au_good_temp;
    static AudioClip[] Au_bad_temp;
    static float soundLength;

    void Awake()
    {
        main = this;

        GoogleMobileAd.Init();
        // The IDs are chosen here, before the first interstitial load and the banner creation
        // below.
        RandomSetId(); //Google ad random banner id and random interstitial id

        // if you want to pass in some optional parameters
        GoogleMobileAd.SetGender(GoogleGender.Female);
        GoogleMobileAd.AddKeyword("babygirl");
        GoogleMobileAd.SetBirthday(2010, AndroidMonth.MARCH, 18);

        //test device id and tag for parent
        GoogleMobileAd.TagForChildDirectedTreatment(false);
        GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");

        // The handlers are attached before LoadInterstitialAd, so callbacks from the first load
        // are not missed.
        GoogleMobileAd.OnInterstitialLoaded += OnInterstitialLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstitialOpened;
        GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
        GoogleMobileAd.OnInterstitialLeftApplication += OnInterstitialLeftApplication;

        GoogleMobileAd.LoadInterstitialAd();

        CreateBanner();
    }

    void Start()
    {
        myAu = GetComponent<AudioSource>();
        Au_bad_temp = Au_bad;
        Au_good_temp = Au_good;
        HideBanner();

        // Keeps this object, its subscriptions and the static state alive when scenes change.
        DontDestroyOnLoad(this);
    }

    private void RandomSetId()
    {
        RandomSetBannerId();
        RandomSetInterstitialId();
    }

    private void RandomSetBannerId()
    {
        // Range(int, int) leaves out the upper bound, so the value runs from 0 to 99; 0 to 29 (30
        // of 100) picks the extra ID, so 42, for example, picks the main one.
        int randomAd = UnityEngine.Random.Range(0, 100);
        Debug.Log("Random: " + randomAd);

        if (randomAd < 30)
            GoogleMobileAd.SetBannersUnitID(EXTR_BANNERID, EXTR_BANNERID, EXTR_BANNERID);
        else
          GoogleMobileAd.SetBannersUnitID(MAIN_BANNERID, MAIN_BANNERID, MAIN_BANNERID);
    }

    private void RandomSetInterstitialId()
    {
        // Same 30/70 split as the banner, with the draw kept in the field.
        randomInterstitial = UnityEngine.Random.Range(0, 100);
        Debug.Log("Random: " + randomInterstitial);

        if (randomInterstitial < 30)
            GoogleMobileAd.SetInterstisialsUnitID(EXTR_INTERSTITIALID, EXTR_INTERSTITIALID, EXTR_INTERSTITIALID);
        else
            GoogleMobileAd.SetInterstisialsUnitID(MAIN_INTERSTITIALID, MAIN_INTERSTITIALID, MAIN_INTERSTITIALID);
    }

    private void CreateBanner()
    {
        print("Create Banner");
        bannerView = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);

        bannerView.OnLoadedAction += OnBannerLoadedAction;
        bannerView.OnOpenedAction += OnOpenedAction;
        bannerView.OnFailedLoadingAction += OnFailedLoadingAction;
        bannerView.OnLeftApplicationAction += OnLeftApplication;
        bannerView.OnClosedAction += OnClosedAction;
        // Loading does not display the banner; only ShowBanner makes it visible.
        bannerView.ShowOnLoad = false;
    }

    public static void ShowBanner()
    {
        if (Application.isEditor)
        {
            Debug.Log("ShowBanner");
            return;
        }
            // The scene named "Loading" never shows the banner.
            if (Application.loadedLevelName != "Loading")
            {
                bannerView.Show();
            }
    }

    public static void HideBanner()
    {
        if (Application.isEditor)
        {
            Debug.Log("HideBanner");
            return;
        }
            bannerView.Hide();
    }

    public static void ShowInterStitial()
    {
      if (Application.isEditor) return;

                // If no ad is ready, nothing is shown and there is no retry here.
                if (GoogleMobileAd.IsInterstitialReady)
                {
                    GoogleMobileAd.ShowInterstitialAd();
                }
    }

    void OnInterstitialLoaded()
    {
    }

    void OnInterstitialOpened()
    {
        isShowingInsterstitial = true;
    }

    void OnInterstitialClosed()
    {
        isShowingInsterstitial = false;
        // Draws a new 30/70 ID and starts loading the next interstitial at once.
        RandomSetInterstitialId();
        GoogleMobileAd.LoadInterstitialAd();

    }

    void OnInterstitialLeftApplication()
    {
    }

    void OnOpenedAction(GoogleMobileAdBanner banner)
    {
        // Refresh runs on the first open only, because this handler removes itself.
        banner.OnOpenedAction -= OnOpenedAction;
        banner.Refresh();
    }

    void OnClosedAction(GoogleMobileAdBanner banner)
    {
        // Closing, failing or leaving all detach the open handler; in C#, removing a delegate that
        // is not attached has no effect.
        banner.OnOpenedAction -= OnOpenedAction;
    }

    void OnFailedLoadingAction(GoogleMobileAdBanner banner)
    {
        banner.OnOpenedAction -= OnOpenedAction;
    }

    void OnLeftApplication(GoogleMobileAdBanner banner)
    {
        banner.OnOpenedAction -= OnOpenedAction;
    }

    void OnBannerLoadedAction(GoogleMobileAdBanner banner)
    {
        // Hides the banner once, after the first load, then unsubscribes so later loads don't hide
        // it again.
        banner.OnLoadedAction -= OnBannerLoadedAction;
        banner.Hide();
    }
}
