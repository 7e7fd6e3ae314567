/*
 * Android ad controller that drives the AdMob plugin with the ad unit ids and store link API saved
 * to PlayerPrefs. Start builds the banner from API.Instance's inspector settings, so API must
 * exist and have saved its values before this component starts, which OnComplete ensures by adding
 * it after parsing.
 */
using UnityEngine;

public class AndroidPlugin: AdsControll
{
    public AndroidPlugin()
    {
    }
    /// <summary>
    /// Replaces the base Start, so InitAds is not called. Values not matched below keep the
    /// defaults of a 320x50 banner at top center.
    /// </summary>
    public override void Start()
    {
        var mode = AdMobAndroidAd.phone320x50;
        var position = AdMobAdPlacement.TopCenter;
        if(API.Instance.BannerMode== global::BannerMode.Banner)
        {
            mode = AdMobAndroidAd.phone320x50;
        }
        else  if (API.Instance.BannerMode == global::BannerMode.SmartBanner)
        {
            mode = AdMobAndroidAd.smartBanner;
        }
        if (API.Instance.BannerAlignment== BannerAlignment.BottomCenter)
        {
            position = AdMobAdPlacement.BottomCenter;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.BottomLeft)
        {
            position = AdMobAdPlacement.BottomLeft;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.BottomRight)
        {
            position = AdMobAdPlacement.BottomRight;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.Centered)
        {
            position = AdMobAdPlacement.Centered;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.TopCenter)
        {
            position = AdMobAdPlacement.TopCenter;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.TopLeft)
        {
            position = AdMobAdPlacement.TopLeft;
        }
        else  if (API.Instance.BannerAlignment== BannerAlignment.TopRight)
        {
            position = AdMobAdPlacement.TopRight;
        }
        AdMobAndroid.createBanner(PlayerPrefs.GetString("admob_banner"), mode, position);
    }
	public override void ShowBanner ()	
	{
        AdMobAndroid.hideBanner(false);
        
	    base.ShowBanner ();

	}

	public override void HideBanner ()
	{
        AdMobAndroid.hideBanner(true);
	    base.HideBanner ();
	}

	public override void ShowFull ()
	{
        // If no interstitial is loaded yet, this call only requests one with the saved popup id,
        // so a later call is what displays it.
        if (AdMobAndroid.isInterstitalReady())
        {
            AdMobAndroid.displayInterstital();
        }
        else
        {
            AdMobAndroid.requestInterstital(PlayerPrefs.GetString("admob_popup"));
            Debug.Log("Admob interstital is not ready, Load again");
        }
        
        
		base.ShowFull ();
	}

	public override void ShareApp ()
	{
	    base.ShareApp ();
	}

	public override void RateApp ()
	{
        // Uses the part of the saved store link between the first and any second '=', e.g.
        // "a?id=b.c" gives "b.c"; a link without '=' throws IndexOutOfRangeException.
        Application.OpenURL("market://details?id=" + PlayerPrefs.GetString("link_store").Split('=')[1]);
	    base.RateApp ();
	}

}
