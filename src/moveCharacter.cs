/*
 * Flies the player from input axes each frame, scaled by speed and frame time: Vertical along
 * local z, Horizontal along x and Altitude along y. Buttons and keys 1–3 and Return go to the gun,
 * the drone and game start. Start hides and locks the cursor.
 */
using UnityEngine;

public class moveCharacter : MonoBehaviour {
	
	public float speed = 10f;
	public Gun Gun;
	public botDispara drone;
	public botMove droneMove;
	public gameController gameLogic;

	// Use this for initialization
	void Start () {
		
		Screen.showCursor = false;
		Screen.lockCursor = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		float translationForward = Input.GetAxis("Vertical") * speed * Time.deltaTime;
		float translationSideways = Input.GetAxis("Horizontal") * speed * Time.deltaTime;		
		float translationUp = Input.GetAxis("Altitude") * speed * Time.deltaTime;
		transform.Translate(translationSideways,translationUp, translationForward);
		
		if (Input.GetButtonDown ("Fire1")){
			Gun.rifle ();	
		}
		
		if (Input.GetButtonDown ("Fire2")){
			Gun.missile ();
		}
		
		if (Input.GetButtonDown ("Fire3")){
			Gun.UseUlti();	
		}
		
		// Key 1 calls Fwd and key 2 calls Back, as the DroneRight and DroneLeft buttons do.
		if (Input.GetKeyDown (KeyCode.Alpha1)){
			droneMove.Fwd();
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha2)){
			droneMove.Back();	
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha3)){
			drone.Fire();	
		}
		
		if (Input.GetKeyDown (KeyCode.Return)){
			gameLogic.GoGame();	
		}
		
	}
	
}
