/*
 * Builds the end-of-match results panel from the gameController on the same object.
 * MostraResultado picks the title and multiplier from the win state and counts each label up with
 * iTween value tweens that call the Scoreboard methods. It then reports two leaderboard scores and
 * toggles the ad component to show an ad.
 */
using UnityEngine;

public class results : MonoBehaviour {
	private gameController gc;
	public UILabel title;
	public UILabel ACscore;
	public UILabel kaijubonus;
	public UILabel basebonus;
	public UILabel clearbonus;
	public UILabel finalscore;
	
	public GameObject painel;

	private int multiplicador;
	private int totalScore;
	private int pts;
	
	public ADScontrol ad;

	// Use this for initialization
	void Start () {
		gc = GetComponent<gameController>();
		pts = 0;
		// The panel starts at zero height and is scaled up three seconds after MostraResultado
		// begins.
		painel.transform.localScale = new Vector3(1f,0f,1f);
	}

	public void MostraResultado(){

		iTween.ScaleTo(painel,iTween.Hash(	"scale", Vector3.one,
											"time",1f,
											"delay",3f));

		if(gc.estado == gameController.gameState.win){
			title.text = "MISSION COMPLETE";
			multiplicador = 2;
			clearbonus.text = "2x";
		}
		else {
			title.text = "MISSION FAILED";
			multiplicador = 1;
			clearbonus.text = "0";
		}

		// Example: score 1000, baseHP 50 and 3 kaijus defeated give (1000+50+300)*2 = 2700 on a
		// win and 1350 on a loss.
		totalScore = (gc.score + gc.baseHP + (gc.kaijusDefeated*100))*multiplicador;

		print("total" + totalScore);
		// The four count-up tweens start at 0, 1, 2 and 3 seconds, so the labels fill in one after
		// another and overlap.
		iTween.ValueTo(gameObject,iTween.Hash(	"from",0,
												"to", gc.score,
												"time",3f,
												"easetype", iTween.EaseType.easeInOutSine,
												"onupdate","ScorePoints"));
		
		iTween.ValueTo(gameObject,iTween.Hash(	"delay",1f,
												"from",0,
												"to", gc.kaijusDefeated,
												"time",1f,
												"easetype", iTween.EaseType.easeInOutSine,
												"onupdate","KaijuPoints"));
		
		iTween.ValueTo(gameObject,iTween.Hash(	"delay",2f,
												"from",0,
												"to", gc.baseHP,
												"time",3f,
												"easetype", iTween.EaseType.easeInOutSine,
												"onupdate","BasePoints"));
		
		iTween.ValueTo(gameObject,iTween.Hash(	"delay",3f,
												"from",0,
												"to", totalScore,
												"time",3f,
												"easetype", iTween.EaseType.easeInOutSine,
												"onupdate","TotalPoints"));
			PlayerPrefs.Save();
		
		Social.ReportScore(totalScore,"YOUR_TOTAL_SCORE_LEADERBOARD_ID",(bool success )=>{
				if(success){
					Debug.Log("Score total postado");
				}else{
					Debug.Log("Falha ao postar score total");
				}
				
			});
		// This reports the KaijuDefeated PlayerPrefs value, not gc.kaijusDefeated.
		Social.ReportScore(PlayerPrefs.GetInt("KaijuDefeated"),"YOUR_KAIJUS_DEFEATED_LEADERBOARD_ID",(bool success )=>{
				if(success){
					Debug.Log("Kaijus detonados postado");
				}else{
					Debug.Log("Falha ao postar Kaijus detonados");
				}
				
			});
		// Turning enabled off and then on re-runs any OnEnable on ADScontrol, with tipo already
		// set to show.
		ad.tipo = ADScontrol.adsType.show;
		ad.enabled = false;
		ad.enabled = true;

	}	//MostraResultado

	
	// ˅˅˅ Scoreboard ˅˅˅
	void ScorePoints (int p){
		ACscore.text = p.ToString();
	}
	void KaijuPoints (int p){
		kaijubonus.text = p.ToString() + "  x100";
	}
	void BasePoints (int p){
		basebonus.text =  p.ToString();

	}
	void TotalPoints (int p){
		pts = p;
		finalscore.text =  pts.ToString();
	}
	// ^^^ Scoreboard ^^^



}	// class
