/*
 * charged sets ultiRdy on the tagged Gun and plays this object's audio.
 */
using UnityEngine;

public class ultiCharge : MonoBehaviour {
	private Gun GUN;

	// Use this for initialization
	void Start () {
		GUN = GameObject.FindWithTag("gun").GetComponent<Gun>();
	}
	
	void  charged(){
		GUN.ultiRdy = true;
		audio.Play();
	}
}
