/*
 * A pickup that drops to y 0 when spawned, then fades out and destroys itself. PowerUp applies its
 * effect through the gameController or Gun found by tag, then destroys the pickup.
 */
using UnityEngine;

public class powerUp : MonoBehaviour {

	public enum powerups{
		ExtraPoints,
		Missile,
		DoubleDamage,
		RecoverHP
	}
	
	public powerups powerUpType;

	public GameObject showPts;
	private Gun arma;
	private gameController gc;
	public float TimedDestroy = 5.0f;

	void Start () {
			gc = GameObject.FindWithTag("Logics").GetComponent<gameController>();
			arma = GameObject.FindWithTag("gun").GetComponent<Gun>();

			iTween.MoveTo(gameObject, iTween.Hash(	"y", 0,
													"time",1f,
													"easetype", iTween.EaseType.easeInBack));
			
			// The fade waits TimedDestroy seconds and then lasts TimedDestroy seconds, so with the
			// default 5 an uncollected pickup is gone after 10 seconds.
			iTween.ColorTo(gameObject, iTween.Hash(	"time",TimedDestroy,
													"a", 0f,
													"delay", TimedDestroy,
													"oncomplete", "destruirPWUP"));	

	}

	void destruirPWUP (){
		Destroy(gameObject);
	}


	public void PowerUp (){



		switch (powerUpType){
		case powerups.ExtraPoints:
			ExtraPoints();

			break;

		case powerups.Missile:
			arma.refillMissile();

			break;

		case powerups.RecoverHP:
			gc.RecoverHP();

			break;
			
		case powerups.DoubleDamage:
			gc.DoubleDamage();
			break;


		}
		Destroy(gameObject);
	}

	void ExtraPoints () {
		// The spawned label shows the same 500 that is added to the score.
		gc.AddScore(500);
		GameObject effect = (GameObject)Instantiate(showPts,transform.position,Quaternion.identity);
		showPoints pointsLabel = effect.GetComponent<showPoints>();
		pointsLabel.points = 500;
	}
}	// class
