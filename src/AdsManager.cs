/*
 * Unity component that starts the Heyzap and StartApp ad SDKs, shows a top banner and prefetches
 * Heyzap video and incentivized ads, then offers methods that show one of those ads on demand.
 * Awake runs before Start, so SDK setup comes before the banner and fetches. Each show method
 * reports whether an ad was ready and then starts another fetch.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using StartApp;
using Heyzap;
public class AdsManager : MonoBehaviour
{
    public int reklamSayac = 1;
    public static int successReklamSayac;
    public static int failedReklamSayac = 0;
    public static T_Money tMoney;
    public int currentLevel;

    StartAppWrapper.AdEventListener adEventListener;
    StartAppWrapper.VideoListener videoListener;
    void Awake()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        // StartApp SDK init
        // Check our manual for more explanation:
        // http://www.startapp.com/docs/unity-plugin/#additional_integration_steps
        StartAppWrapper.init();
        // StartApp SDK load ad
        StartAppWrapper.loadAd();
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        // Create a smart banner at the top of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Start loading the ad in the background.
        bannerView.LoadAd(request);
    }

    void Start()
    {
        HZBannerShowOptions options = new HZBannerShowOptions();
        options.Position = "top";
        HZBannerAd.ShowWithOptions(options);
       

        // Prefetching lets the first Inter or StartAppRewarded call find an ad already available.
        HZIncentivizedAd.Fetch();
        HZVideoAd.Fetch();

        // The field is static, so every AdsManager shares the last T_Money found; it is null if
        // the scene has none.
        tMoney = FindObjectOfType<T_Money>();
        // This is 0 when no "LevelID" key has been saved.
        currentLevel = PlayerPrefs.GetInt("LevelID");

        StartAppWrapper.showSplash();
    }
    void Update()
    {
        
    }

    public void FailedReklamGoster()
    {
        Inter();
    }
    public void SuccessReklamGoster()
    {
        Inter();
    }



    /// <summary>
    /// Returns true only if a video ad was ready when called. FailedReklamGoster and
    /// SuccessReklamGoster both come here.
    /// </summary>
    public bool Inter()
    {
        if (HZVideoAd.IsAvailable())
        {
            HZVideoAd.Show();
            HZVideoAd.Fetch();
            return true;
        }
        else
        {
            HZVideoAd.Fetch();
            HZVideoAd.Show();
            HZVideoAd.Fetch();
            return false;
        }
        
    }

    


    /// <summary>
    /// Follows the same pattern as Inter but uses only HZIncentivizedAd.
    /// </summary>
    public bool StartAppRewarded()
    {
       
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            HZIncentivizedAd.Fetch();
            return true;
        }
        else
        {
            HZIncentivizedAd.Fetch();
            HZIncentivizedAd.Show();
            HZIncentivizedAd.Fetch();
            return false;
        }
        

    }

   

}
