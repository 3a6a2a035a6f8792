/*
 * Routes a click on this object to the one action btn selects. The choices are the Gun's rifle,
 * missile or ulti, a drone step or burst, starting the game, or reloading the scene. Start finds
 * the targets by the gun tag, the object named bot and the Logics tag.
 */
using UnityEngine;

public class buttonClick : MonoBehaviour {
	
	public enum buttontype
	{
		DroneLeft,
		DroneRight,
		DroneFire,
		BotFire,
		BotMissile,
		BotUlti,
		IntroStart,
		MainMenu
	};
	
	public buttontype btn;
	
	private Gun armas;
	private botMove droneMove;
	private botDispara droneFire;
	private gameController gc;
	// Use this for initialization
	void Start () {
		armas = GameObject.FindWithTag ("gun").GetComponent<Gun>();
		droneMove = GameObject.Find ("bot").GetComponent<botMove>();
		droneFire = GameObject.Find ("bot").GetComponent<botDispara>();
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();
		
	}
	
	void OnClick(){
		switch (btn){
			case buttontype.BotFire:
				armas.rifle();
			break;
			
			case buttontype.BotMissile:
				armas.missile();
			break;
			
			case buttontype.BotUlti:
				armas.UseUlti();
			break;
			
			// DroneLeft calls Back and DroneRight calls Fwd on botMove.
			case buttontype.DroneLeft:
				droneMove.Back();
			break;
			
			case buttontype.DroneRight:
				droneMove.Fwd();
			break;
			
			case buttontype.DroneFire:
				droneFire.Fire();
			break;
			
			case buttontype.IntroStart:
				gc.GoGame();
			break;
			
			case buttontype.MainMenu:
				// Reloading the current level index restarts the scene.
				Application.LoadLevel(Application.loadedLevel);
			break;
			
		}
	}
}
