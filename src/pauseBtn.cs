/*
 * Acts on a UI click according to the button's pauseBtnType. Scene changes go through the
 * preloader scene, with the target scene name saved first under the "level" PlayerPrefs key. Pause
 * and continue swap the in-game and pause panels, the quit buttons scale the quit dialog in or
 * out, and confirming quit destroys the banner ad before exiting.
 */
using UnityEngine;
using System.Collections;

public class pauseBtn : MonoBehaviour {

	public enum pauseBtnType{
		pause,
		continueGame,
		NonRAGame,
		ARGame,
		ARTest,
		mainMenu,
		quit,
		cancelQuit,
		confirmQuit,
		restart,
		credits,
		leaderboards,
		achievements
	}
	public pauseBtnType button;
	
	public GameObject ingameGO;
	public GameObject pauseGO;
	public GameObject quitGO;
	
	public googleSVCs ads;
	
	public string ARGame = "proofAR";
	public string ARTest = "User_Defined_Target";
	public string MainMenu = "main";
	public string NonRA = "proof";
	public string Credits = "credits";
	
	
	void Start () {
		// Start needs an object tagged ADS that carries googleSVCs, because confirmQuit calls
		// destroyADS on it.
		ads = GameObject.FindWithTag("ADS").GetComponent<googleSVCs>();
	}
	
	void OnClick () {
		
		// StartCoroutine returns at the first yield, so the switch below runs at once while the
		// punch plays.
		StartCoroutine(WaitAnimation());
		
		switch(button){
		case pauseBtnType.ARGame:
			PlayerPrefs.SetString("level", ARGame);
			PlayerPrefs.Save();
			Application.LoadLevel("preloader");
			break;
			
		case pauseBtnType.ARTest:
			PlayerPrefs.SetString("level", ARTest);
			PlayerPrefs.Save();
			Application.LoadLevel("preloader");
			break;
		
		case pauseBtnType.continueGame:
			continueGame();
			
			break;
			
		case pauseBtnType.pause:
			pauseGame();
			break;
			
		case pauseBtnType.mainMenu:
			PlayerPrefs.SetString("level", MainMenu);
			PlayerPrefs.Save();
			Application.LoadLevel("preloader");
			break;
		
		case pauseBtnType.NonRAGame:
			PlayerPrefs.SetString("level", NonRA);
			PlayerPrefs.Save();
			Application.LoadLevel("preloader");
			break;
	
		case pauseBtnType.quit:
			
			iTween.ScaleTo(quitGO,iTween.Hash(	"scale", Vector3.one,
												"time", 0.5f));
			break;
			
		case pauseBtnType.cancelQuit:
			
			iTween.ScaleTo(quitGO,iTween.Hash(	"scale", Vector3.zero,
												"time", 0.5f));
			break;
			
		case pauseBtnType.confirmQuit:
			ads.destroyADS();
			Application.Quit();
			break;
			
		case pauseBtnType.restart:
			// Reloads the current scene by index, without the preloader.
			Application.LoadLevel(Application.loadedLevel);
			break;
			
		case pauseBtnType.credits:
			PlayerPrefs.SetString("level", Credits);
			PlayerPrefs.Save();
			Application.LoadLevel("preloader");
			break;
			
		case pauseBtnType.leaderboards:
			Social.ShowLeaderboardUI();
			break;
			
		case pauseBtnType.achievements:
			Social.ShowAchievementsUI();
			break;
			
		default:
			break;
		}	// switch
		
	}	// onClick
	
	// | Retorna ao jogo |
	void continueGame(){
		ingameGO.transform.localScale = Vector3.one;
		pauseGO.SetActive(false);
	}
	
	// | Pausa o jogo |
	void pauseGame(){
		// The in-game panel is hidden by scaling it to zero, so its object stays active;
		// continueGame restores scale one.
		ingameGO.transform.localScale = Vector3.zero;
		pauseGO.SetActive(true);
	}
	
	IEnumerator WaitAnimation(){
		
		// ignoretimescale keeps the punch animating even if Time.timeScale is zero.
		iTween.PunchScale(gameObject, iTween.Hash ("ignoretimescale", true,
													"time", 0.5f));
		yield return new WaitForSeconds(0.5f);
	}

}
