/*
 * Creates an AdMob interstitial from the id held in _VGAdsIdScript and logs its lifecycle events
 * when debug is set. DontDestroyOnLoad keeps the object alive across scene loads. OnEnable builds
 * an ad and subscribes the handlers, and OnDisable assigns a new instance to the field. ShowAdmob
 * shows whichever instance was assigned last. Closing the ad or failing to load it hides the object
 * named Loading in the current scene.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobEventHandler : MonoBehaviour
{
    public bool debug;
    /// <summary>
    /// Public so other scripts can reach the ad, and replaced each time OnEnable or OnDisable runs.
    /// </summary>
    public InterstitialAd _AdmobInterstitialAd;



    void OnEnable()
    {
        _AdmobInterstitialAd = new InterstitialAd(_VGAdsIdScript._AdmobAndroidIntersetialID);
        //event handlers for Admob interstitial ad
        this._AdmobInterstitialAd.OnAdClosed += this._AdmobInterstitialAd_OnAdClosed;
        this._AdmobInterstitialAd.OnAdFailedToLoad += this._AdmobInterstitialAd_OnAdFailedToLoad;
        this._AdmobInterstitialAd.OnAdLeavingApplication += this._AdmobInterstitialAd_OnAdLeavingApplication;
        this._AdmobInterstitialAd.OnAdLoaded += this._AdmobInterstitialAd_OnAdLoaded;
        this._AdmobInterstitialAd.OnAdOpening += this._AdmobInterstitialAd_OnAdOpening;
    }

    void OnDisable()
    {
        _AdmobInterstitialAd = new InterstitialAd(_VGAdsIdScript._AdmobAndroidIntersetialID);
        //event handlers for Admob interstitial ad
        this._AdmobInterstitialAd.OnAdClosed -= this._AdmobInterstitialAd_OnAdClosed;
        this._AdmobInterstitialAd.OnAdFailedToLoad -= this._AdmobInterstitialAd_OnAdFailedToLoad;
        this._AdmobInterstitialAd.OnAdLeavingApplication -= this._AdmobInterstitialAd_OnAdLeavingApplication;
        this._AdmobInterstitialAd.OnAdLoaded -= this._AdmobInterstitialAd_OnAdLoaded;
        this._AdmobInterstitialAd.OnAdOpening -= this._AdmobInterstitialAd_OnAdOpening;
    }



    // Use this for initialization
    void Start()
    {
        // Keeps this handler alive across scene loads, so the handlers run in whichever scene is
        // active when the ad closes.
        DontDestroyOnLoad(this.gameObject);


    }
 
    public void ShowAdmob()
    {
        // Has no null check, so the field must already be set, which OnEnable does.
        _AdmobInterstitialAd.Show();
        print("Ab Chal gya ha");

    }
 

    #region Admob events
    void _AdmobInterstitialAd_OnAdOpening(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdOpening() was fired ");
        }

    }

    void _AdmobInterstitialAd_OnAdLoaded(object sender, System.EventArgs e)
    {
        
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdLoaded() was fired ");
        }
    }

    void _AdmobInterstitialAd_OnAdLeavingApplication(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdLeavingApplication() was fired ");
        }
    }

    void _AdmobInterstitialAd_OnAdClosed(object sender, System.EventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnCloseAd() was fired ");
        }


        // GameObject.Find returns only active objects, so this needs an active object named
        // Loading in the scene, or SetActive throws.
        GameObject.Find("Loading").SetActive(false);
        Debug.Log("Admob Closed");
    }

    void _AdmobInterstitialAd_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        if (debug)
        {
            Debug.Log(this.GetType().ToString() + "- OnAdFailedToLoad() was fired ");
        }
        // Uses the same lookup as on close, so a failed load also takes down the loading overlay.
        GameObject.Find("Loading").SetActive(false);
    }
    #endregion
}
