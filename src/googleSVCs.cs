/*
 * Keeps this object across scene loads and activates the Play Games platform in Awake. In Start it
 * creates a top banner ad that starts hidden, then signs the local user in through Social and logs
 * the result.
 */
using UnityEngine;
using GooglePlayGames;
using GoogleMobileAds.Api;



public class googleSVCs : MonoBehaviour {
	
	private BannerView bannerView;

	void Start () {

		createADS();

		
		Social.localUser.Authenticate((bool success) => { 
			if (success)
			{
				Debug.Log("Usuário autenticado");
			}
			else
			{
				Debug.Log("Falha no logon do usuário por algum motivo");
			}
		});
		

	}

	void Awake () {

		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Each call builds a new BannerView and replaces the one in the field.
	/// </summary>
	public void createADS(){
		
		
		bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);
		
		// The banner stays hidden until showADS is called.
		hideADS();
	}
	
	public void showADS(){
		bannerView.Show();
	}
	
	public void hideADS(){
		bannerView.Hide();
	}

	public void destroyADS(){
		bannerView.Destroy();
	}
}
