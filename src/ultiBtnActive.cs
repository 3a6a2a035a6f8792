using UnityEngine;

public class ultiBtnActive : MonoBehaviour {

	UIButton btn;
	Gun Gun;
	
	// Use this for initialization
	void Start () {
		btn = GetComponent<UIButton>();
		
		Gun = GameObject.FindWithTag("gun").GetComponent<Gun>();
		
	}
	
	// LateUpdate is called once per frame
	void LateUpdate () {
		// Polled every frame, so the button always follows ultiRdy.
		if(Gun.ultiRdy){
			btn.isEnabled = true;
		}
		else {
			btn.isEnabled = false;
		}
	}
}
