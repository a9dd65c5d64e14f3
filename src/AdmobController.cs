/*
 * Shows Google Mobile Ads banner and interstitial ads. Start, also reached through Init after it
 * sets isEnabled, initializes the SDK once, publishes Instance, and requests a bottom banner and
 * an interstitial. SceneLoading, when enabled, shows the interstitial through a coroutine that
 * waits for it to load and then for a delay. Closing the ad runs HandleAdClosed, which destroys
 * the interstitial and loads a new one for the next show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
    public string bannerId;
    public string interId;
    public bool isEnabled;
    private InterstitialAd interstitial;
    private BannerView bannerView;
    private AdRequest requestInterstitial;

    private bool inited;

    public static AdmobController Instance;
    private int loadingsCount;

    void Start()
    {
        // The inited flag stops a second call, whether from Init or from Unity, from requesting
        // ads again.
        if(inited)
            return;
        inited = true;
        Instance = this;
        MobileAds.Initialize(initStatus => { });
        RequestBanner();
        RequestInterstitial();
    }

    public void SceneLoading()
    {
        if(!isEnabled)
            return;
        loadingsCount++;
        Show(1);
    }

    public void Init(bool need)
    {
        isEnabled = need;
        Start();
    }

    public void RemoveAds()
    {
        isEnabled = false;
        if(bannerView != null)
            bannerView.Destroy();
    }

    private void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest());
    }

    private void RequestInterstitial()
    {
        if(interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(interId);
        interstitial.OnAdClosed += HandleAdClosed;

        requestInterstitial = new AdRequest();
        interstitial.LoadAd(requestInterstitial);
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        RequestInterstitial();
    }

    public void Show(float time)
    {
        StartCoroutine(WaitAndShowAd(time));
    }

    IEnumerator WaitAndShowAd(float waitTime)
    {
        // Checks once per frame until the ad has loaded; from SceneLoading the extra wait is one
        // second.
        while(!interstitial.IsLoaded())
        {
            yield return null;
        }
        yield return new WaitForSeconds(waitTime);
        interstitial.Show();
    }
    
    public bool IsLoaded()
    {
        return interstitial.IsLoaded();
    }
}
