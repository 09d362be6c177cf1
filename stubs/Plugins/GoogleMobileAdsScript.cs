// Stand-in for the mobile-ads script: no ads are served here; an interstitial prints that it ran.
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Debug.Log("Interstitial ad ran");
	}
}
