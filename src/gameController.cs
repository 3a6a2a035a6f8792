/*
 * Holds the match state, score and base health, and reacts to kaiju kills and base hits. The match
 * starts paused in intro until GoGame sets time running. Each kill raises a session count and a
 * persistent PlayerPrefs total used for achievements, and notifies airSupport and the spawner.
 * Reaching the spawner's MaxKaijus declares a win, while base HP reaching zero declares a loss.
 * Both endings swap UI panels, switch music and show results, and each Kaiju polls estado to stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gameController : MonoBehaviour {

	/// <summary>
	/// Each Kaiju reads this every physics step, and win or loose makes it stop.
	/// </summary>
	public gameState estado;
	public int score;
	public float multiplicador;
	public int baseHP;
	/// <summary>
	/// Base HP at Start, used as the denominator of the HPInfo bar.
	/// </summary>
	private int maxBaseHP;
	public int kaijusDefeated;
	public int damageDealt;
	public GameObject showDmg;
	public Transform dmgDisplay;
	private UILabel texto;
	/// <summary>
	/// Punch amount for the score label, 10% over its starting x scale.
	/// </summary>
	private float tamanho;
	public List<GameObject> kaijus;
	/// <summary>
	/// GoGame swaps elements 0 to 2. Both endings change 0 to 3, and element 4 is hidden only on a
	/// loss.
	/// </summary>
	public GameObject[] UserInterfaces;
	private GameObject dblDamage;
	public results resultado;
	private spawner sp;
	public GameObject explosaofinal;
	public UILabel kaijusKilled;
	public Transform HPInfo;
	private airSupport airSup;
	public AudioClip[] golpes;
	public AudioClip SFXstart;
	public AudioClip BGMwin;
	public AudioClip BGMloose;
	public AudioSource musica;

	public enum gameState {
		intro, ingame, pause, win, loose
	}

	// Use this for initialization
	void Start () {
		score = 0;
		multiplicador = 1.0f;
		texto = GameObject.Find("Score").GetComponent<UILabel>();
		texto.text = "0";
		tamanho = texto.transform.localScale.x * 1.1f;
		kaijus = new List<GameObject>();
		dblDamage = GameObject.Find("doubleDamage");
		dblDamage.SetActive(false);
		estado = gameState.intro;
		// A time scale of 0 freezes movement and scaled-time waits until GoGame restores it to 1.
		Time.timeScale = 0;
		UserInterfaces[1].SetActive(false);
		sp = GameObject.FindWithTag("Respawn").GetComponent<spawner>();
		airSup = GetComponent<airSupport>();
		maxBaseHP = baseHP;
		Application.targetFrameRate = 30;
	}
	
	public void AddScore(int i) {
		score += i;
		texto.text = score.ToString();
		iTween.PunchScale(texto.gameObject, iTween.Hash("amount", new Vector3(tamanho,tamanho, 0), "time", 0.25f, "easetype", iTween.EaseType.linear));
	}

	public void KaijuKilled() {
		kaijusDefeated += 1;

		//seleciona se algum troféu referente à quantidade de kaijus derrotados pode ser gerado.
		int current = PlayerPrefs.GetInt("KaijuDefeated");
		current += 1;
		PlayerPrefs.SetInt("KaijuDefeated", current);

		// The cases match exact totals, so each achievement is reported once, on the kill that
		// reaches it.
		switch (current) {
		case 1:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_1X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 1 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 1 Kaiju");
				}
			});
			break;
		case 10:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_10X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 10 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 10 Kaiju");
				}
			});
			break;
		case 30:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_30X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 30 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 30 Kaiju");
				}
			});
			break;
		case 50:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_50X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 50 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 50 Kaiju");
				}
			});
			break;
		case 250:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_250X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 250 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 250 Kaiju");
				}
			});
			break;
		case 1000:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_1000X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 1000 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 1000 Kaiju");
				}
			});
			break;
		}

		airSup.CheckSupport();
		kaijusKilled.text = "KAIJUS DEFEATED: " + kaijusDefeated.ToString();
		sp.CheckSpawn();
		// Reaching MaxKaijus ends the match as a win. Element 1 is hidden by zero scale rather
		// than deactivated.
		if (kaijusDefeated >= sp.MaxKaijus) {
			kaijusDefeated = sp.MaxKaijus;
			estado = gameState.win;
			UserInterfaces[0].SetActive(false);
			UserInterfaces[1].transform.localScale = Vector3.zero;
			UserInterfaces[2].SetActive(false);
			UserInterfaces[3].SetActive(true);
			musica.Stop();
			musica.loop = false;
			musica.clip = BGMwin;
			musica.Play();
			resultado.MostraResultado();
		}
	}

	/// <summary>
	/// Performs the same steps as the parameterless KaijuKilled: achievements, airSupport and
	/// spawner checks, and win handling.
	/// </summary>
	public void KaijuKilled(bool heavyKill) {
		kaijusDefeated += 1;
		
		//seleciona se algum troféu referente à quantidade de kaijus derrotados pode ser gerado.
		int current = PlayerPrefs.GetInt("KaijuDefeated");
		current += 1;
		PlayerPrefs.SetInt("KaijuDefeated", current);
		
		switch (current) {
		case 1:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_1X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 1 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 1 Kaiju");
				}
			});
			break;
		case 10:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_10X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 10 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 10 Kaiju");
				}
			});
			break;
		case 30:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_30X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 30 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 30 Kaiju");
				}
			});
			break;
		case 50:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_50X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 50 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 50 Kaiju");
				}
			});
			break;
		case 250:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_250X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 250 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 250 Kaiju");
				}
			});
			break;
		case 1000:
			Social.ReportProgress("ACHIEVEMENT_ID_DEFEATED_1000X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: 1000 Kaiju");
				} else {
					Debug.Log("Falha ao postar conquista: 1000 Kaiju");
				}
			});
			break;
		}
		
		airSup.CheckSupport();
		kaijusKilled.text = "KAIJUS DEFEATED: " + kaijusDefeated.ToString();
		sp.CheckSpawn();
		if (kaijusDefeated >= sp.MaxKaijus) {
			kaijusDefeated = sp.MaxKaijus;
			estado = gameState.win;
			UserInterfaces[0].SetActive(false);
			UserInterfaces[1].transform.localScale = Vector3.zero;
			UserInterfaces[2].SetActive(false);
			UserInterfaces[3].SetActive(true);
			musica.Stop();
			musica.loop = false;
			musica.clip = BGMwin;
			musica.Play();
			resultado.MostraResultado();
		}
	}

	public void BaseDamage(int i) {
		// HP clamps at 0 while damageDealt still adds the full hit: baseHP 300 hit for 500 leaves
		// 0 and adds 500.
		baseHP = i > baseHP ? 0 : baseHP - i;
		damageDealt += i;

		if(baseHP <= 0) {
			//faz a derrota rolar.
			Instantiate(explosaofinal, this.transform.position, Quaternion.identity);
			estado = gameState.loose;
			UserInterfaces[0].SetActive(false);
			UserInterfaces[1].transform.localScale = Vector3.zero;
			UserInterfaces[2].SetActive(false);
			UserInterfaces[3].SetActive(true);
			UserInterfaces[4].SetActive(false);
			// Only the loss path disables the spawner's GameObject.
			sp.gameObject.SetActive(false);
			musica.Stop();
			musica.loop = false;
			musica.clip = BGMloose;
			musica.Play();
			resultado.MostraResultado();

		} else {
			int randomHit = Random.Range(0, golpes.Length);
			audio.clip = golpes[randomHit];
			audio.Play();
			// The bar width is the fraction of starting HP: 2500 of 5000 gives 0.5.
			HPInfo.localScale = new Vector3((float)baseHP/maxBaseHP, 1, 1);
			GameObject effect = (GameObject)Instantiate(showDmg, dmgDisplay.position, Quaternion.identity);
			showPoints pointsLabel = effect.GetComponent<showPoints>();
			pointsLabel.points = i;
		}
	}

	public void RecoverHP() {
		int aux = baseHP + 1000;
		// Adds 1000, capped at a fixed 5000 independent of maxBaseHP: 4500 becomes 5000.
		baseHP = aux >= 5000 ? 5000 : baseHP+1000;
		HPInfo.localScale = new Vector3((float)baseHP/maxBaseHP, 1, 1);
	}

	public void DoubleDamage() {
		StartCoroutine(DoubleDmg());
	}


	IEnumerator DoubleDmg() {

		// multiplicador stays at 2 and the indicator stays visible for 20 seconds of scaled time.
		multiplicador = 2;
		dblDamage.SetActive(true);

		yield return new WaitForSeconds(20);

		dblDamage.SetActive(false);
		multiplicador = 1;
	}

	public void GoGame () {
		estado = gameState.ingame;
		Time.timeScale = 1;
		// The intro panel is hidden by zero scale, while panels 1 and 2 are enabled for play.
		UserInterfaces[0].transform.localScale = Vector3.zero;
		UserInterfaces[1].SetActive(true);
		UserInterfaces[2].SetActive(true);
		audio.clip = SFXstart;
		audio.Play();

	}
}
