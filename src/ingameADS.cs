/*
 * Keeps a top banner ad across scene loads: Start creates and loads it but hides it at once, and
 * the public methods then show, hide or destroy it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ingameADS : MonoBehaviour {

	private BannerView bannerView;
	
	// Use this for initialization
	void Start () {
		createADS();
	}
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	public void createADS () {
		
		bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		
		hideADS();
	}

	public void showADS () {
		bannerView.Show();
	}

	public void hideADS () {
		bannerView.Hide();
	}
	
	public void destroyADS () {
		bannerView.Destroy();
	}

}
