/*
 * Loads the StartMenu scene when any EasyButton is released, ignoring its name; the handler
 * unsubscribes on disable and destroy.
 */
using UnityEngine;


// Just for Skydome example
public class ExitButton : MonoBehaviour {

	void OnEnable(){
		EasyButton.On_ButtonUp += On_ButtonUp;		
	}
	
	void OnDisable(){
		EasyButton.On_ButtonUp -= On_ButtonUp;		
	}
	
	void OnDestroy(){
		EasyButton.On_ButtonUp -= On_ButtonUp;		
	}
	
	void On_ButtonUp (string buttonName){
		Application.LoadLevel("StartMenu");
	}	
}
