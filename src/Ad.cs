using UnityEngine;
using GoogleMobileAds.Api;


/// <summary>
/// All state is static: each scene's Ad requests the interstitial in Start and releases it when
/// disabled; LM comes from whichever Ad ran Awake last.
/// </summary>
public class Ad : MonoBehaviour
{

    public static InterstitialAd interstitial;
    public static Loading_Manager LM;

    private static string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    

    //Called when Ad is loaded
    private static void Interstitial_OnAdLoaded(object sender, System.EventArgs e)
    {
    }
    //Called when Ad is closed
    private static void Interstitial_OnAdClosed(object sender, System.EventArgs e)
    {
        // The shown ad is destroyed and cleared before re-requesting because RequestInterstitial
        // only builds a new ad when interstitial is null.
        HideBlackScreen();
        interstitial.Destroy();
        interstitial = null;
        RequestInterstitial();
    }
    private static void Interstitial_OnAdOpening(object sender, System.EventArgs e)
    {
    }

    void OnDisable()
    {
        //Unsubscribe from events and release the ad once the scene is left
        if (interstitial != null)
        {
            // Removes the same three handlers RequestInterstitial added; clearing the ad lets the
            // next scene's Start request a new one with its handlers.
            interstitial.OnAdOpening -= Interstitial_OnAdOpening;
            interstitial.OnAdClosed -= Interstitial_OnAdClosed;
            interstitial.OnAdLoaded -= Interstitial_OnAdLoaded;
            interstitial.Destroy();
            interstitial = null;
        }
    }

    void Awake()
    {
        LM = GetComponent<Loading_Manager>();

    }

    private void Start()
    {
        // Purchase_No_Ads defaults to 0, so ads stay on until it is set to anything else.
        if (PlayerPrefs.GetInt("Purchase_No_Ads", 0) == 0)
        {
            RequestInterstitial();
        }
    }

    //Return Admob requested ad
    static AdRequest createAdRequest()
    {

        return new AdRequest.Builder()
            .Build();
    }

    //Request Interstitial and subscribe to events
    public static void RequestInterstitial()
    {

        print("Requesting Interestial");
        // The null check keeps handlers from being subscribed twice to one ad.
        if (interstitial == null)
        {
            interstitial = new InterstitialAd(adUnitId);
            interstitial.OnAdOpening += Interstitial_OnAdOpening;
            interstitial.OnAdClosed += Interstitial_OnAdClosed;
            interstitial.OnAdLoaded += Interstitial_OnAdLoaded;
            interstitial.LoadAd(createAdRequest());
        }
        
    }




    //Hide Black Screen
    public static void HideBlackScreen()
    {
        // LM must already be set by an Ad Awake, or this throws.
        LM.Black_Screen.SetActive(false);
    }

    public static void ShowInterstitial()
    {

        // In the Windows editor the black screen is always hidden first, and the checks below
        // still run.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            HideBlackScreen();
        }

        if (PlayerPrefs.GetInt("Purchase_No_Ads", 0) == 0)
        {
            print("ShowInterestial() Called");

            // Every branch that shows no ad hides the black screen; after a shown ad, closing it
            // does that.
            if (interstitial != null)
            {
                //Show Interestial Ad when its loaded
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                else
                {
                    HideBlackScreen();
                }
            }
            else
            {
                HideBlackScreen();
            }
        }
        else
        {
            HideBlackScreen();

            print("Interstitial ad will not be shown. Remove Ads is purchased");
        }
    }

   

}
