// Stands in for the ad plug-in behind the object AdmobVNTISInterstitialObject: no ad network is
// reached, and no ad is shown; it only writes that an interstitial ad would show.
using UnityEngine;

public class AdmobVNTISInterstitial : MonoBehaviour
{
	void showInterstitial()
	{
		Debug.Log("an interstitial ad would show");
	}
}
