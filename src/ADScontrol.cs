/*
 * On each enable, waits one frame, then finds the object tagged ADS and calls the one googleSVCs
 * banner method (create, destroy, show or hide) that tipo selects.
 */
using UnityEngine;
using System.Collections;

public class ADScontrol : MonoBehaviour {

	public googleSVCs ads;
	public adsType tipo;
	
	public enum adsType
	{
		create,
		destroy,
		show,
		hide	
	};
	
	void OnEnable(){
		StartCoroutine(waitLoad());
	}
	
	IEnumerator waitLoad(){
		
		yield return null;
		
		ads = GameObject.FindWithTag ("ADS").GetComponent<googleSVCs>();
		
		if (tipo==adsType.create){
			ads.createADS();	
		}
		
		if (tipo==adsType.destroy){
			ads.destroyADS();	
		}
		
		if (tipo==adsType.hide){
			ads.hideADS();	
		}
		
		if (tipo==adsType.show){
			ads.showADS();	
		}
		
	}
	
	
}
