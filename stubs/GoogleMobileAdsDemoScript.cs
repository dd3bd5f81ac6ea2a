// Stand-in for the game's wrapper of the ad service, on the "Ads" object. No ad network is called:
// it keeps whether the banner shows and counts the interstitials asked for.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool bannerShown;
	public int interstitialsShown;

	public void showB() {
		bannerShown = true;
	}
	public void HideBannerAds() {
		bannerShown = false;
	}
	public void showIV() {
		interstitialsShown++;
	}
}
