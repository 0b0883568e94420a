using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads and store pages. It is not a scene object, so every scene reaches it, GameManager.Awake
/// included. The placements are the ad service's own default names.
/// </summary>
public class TelneTroAds {

	public static readonly TelneTroAds Instance = new TelneTroAds ();

	public string interstitialPlacement = "video";
	public string videoPlacement = "rewardedVideo";
	public string bannerPlacement = "banner";

	public void ShowInterstitial ()
	{
		Advertisement.Show (interstitialPlacement);
	}

	public void ShowVideoAd ()
	{
		Advertisement.Show (videoPlacement);
	}

	public void ShowBanner ()
	{
		Advertisement.Banner.Show (bannerPlacement);
	}

	public void HideBanner ()
	{
		Advertisement.Banner.Hide ();
	}

	/// <summary>The store page of the maker's games, from the player settings' company name.</summary>
	public void MoreGamesBtn ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=" + Application.companyName);
	}

	/// <summary>This game's store page, from the player settings' identifier.</summary>
	public void RateUsBtn ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
}
