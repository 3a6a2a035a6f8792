using UnityEngine;

public class destructionParticle : MonoBehaviour {
	
	private gameController gc;
	public int HP;
	
	// Use this for initialization
	void Start () {
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// Uses strict less-than, so when the HP values are equal, smoke starts one point after a
		// matching part breaks.
		if (gc.baseHP < HP){
			particleSystem.enableEmission = true;
		}
		else particleSystem.enableEmission = false;
			
	}
}
