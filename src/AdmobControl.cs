using UnityEngine;

/// <summary>
/// The game's link to its ad network: one interstitial is kept loaded and shown on game over.
/// </summary>
public class AdmobControl : MonoBehaviour {
	public static AdmobControl instance;
	private Ads.Interstitial interstitial;

	void Awake(){
		instance = this;
	}

	public void RequestInterstitial(){
		interstitial = new Ads.Interstitial ();
		interstitial.Load ();
	}

	public void showInterstitial(){
		if (interstitial.loaded) {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
