/*
 * Fires three pooled projectile types: a five-shot rifle burst, a single missile from a limited
 * stock, and a charged ultimate. Each shot activates the first inactive pre-made object at its
 * muzzle transform. A shared isShooting flag keeps the rifle and the ultimate from overlapping,
 * and blocks missiles while either one runs. Per-weapon ready flags and coroutines give each
 * weapon its cooldown. Ultimate uses are counted in PlayerPrefs so achievements can be reported.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gun : MonoBehaviour {

	/// <summary>
	/// Seconds from the end of a rifle burst until rifleRdy is set again. isShooting is already
	/// cleared by then, so missiles and the ultimate can fire during this wait.
	/// </summary>
	public float time;
	public GameObject rifleObj;
	public Transform riflePoint;
	public GameObject missileObj;
	public Transform missilePoint;
	public GameObject ultiObj;
	public Transform ultiPoint;
	private Animator anima;
	private Animator animUltiCharge;
	public Animator animRifle;
	public Transform animMissile;
	private int actualMissile;
	public int maxMissile = 10;
	/// <summary>
	/// Set by rifle and UseUlti, cleared by rifleReload and endUlti. missile only reads it.
	/// </summary>
	private bool isShooting;
	public bool rifleRdy = true;
	public bool missileRdy = true;
	public bool ultiRdy;
	public int riflePool = 20;
	public int missilePool = 3;
	public int ultiPool = 1;
	public AudioClip rifleSnd;
	public AudioClip missileSnd;
	public AudioClip ultiSnd;
	/// <summary>
	/// Index 0 is the rifle, 1 the missile and 2 the ultimate. A new shot on a channel replaces and
	/// restarts the clip already playing there.
	/// </summary>
	public AudioSource[] AudioChannels;

	List<GameObject> rifleBullets;
	List<GameObject> missileBullets;
	List<GameObject> ultiBullets;
	private UILabel UIMissile;

	// Use this for initialization
	void Start () {
		// Each pool is filled once here and its objects are reused, so the pool size caps how many
		// of each type can be active at once.
		rifleBullets = new List<GameObject>();
		for (int i = 0; i < riflePool; i++) {
			GameObject rifleBullet = (GameObject) Instantiate(rifleObj);
			rifleBullet.SetActive(false);
			rifleBullets.Add(rifleBullet);
		}

		missileBullets = new List<GameObject>();
		for (int i = 0; i < missilePool; i++) {
			GameObject missileBullet = (GameObject) Instantiate(missileObj);
			missileBullet.SetActive(false);
			missileBullets.Add(missileBullet);
		}

		ultiBullets = new List<GameObject>();
		for (int i = 0; i < ultiPool; i++) {
			GameObject ultiBullet = (GameObject) Instantiate(ultiObj);
			ultiBullet.SetActive(false);
			ultiBullets.Add(ultiBullet);
		}
		anima = GetComponent<Animator>();
		// The stock starts at 10 whatever maxMissile is. The float cast keeps the bar ratio
		// fractional: 7/10 gives 0.7 rather than integer 0.
		actualMissile = 10;
		ultiRdy = false;
		animUltiCharge = GameObject.FindWithTag("chargeUlti").GetComponent<Animator>();
		UIMissile = GameObject.Find("UIMissile").GetComponent<UILabel>();
		UIMissile.text = actualMissile + "/" + maxMissile;
		animMissile.localScale = new Vector3((float)actualMissile/maxMissile, 1, 1);
	}

	public void rifle() {
		if(!isShooting && rifleRdy) {
			isShooting = true;
			rifleRdy = false;
			anima.Play("gun_shoot");
			StartCoroutine(shotRifle());
		}
	}

	IEnumerator shotRifle () {

		// The first delay lines up with the gun_shoot animation. The five shots span 0.41 + 4 ×
		// 0.17 = 1.09 seconds before the reload starts.
		yield return new WaitForSeconds(0.41f);
		spamBullet();
		yield return new WaitForSeconds(0.17f);
		spamBullet();
		yield return new WaitForSeconds(0.17f);
		spamBullet();
		yield return new WaitForSeconds(0.17f);
		spamBullet();
		yield return new WaitForSeconds(0.17f);
		spamBullet();
		StartCoroutine(rifleReload());
	}

	void lastBullet () {
		StartCoroutine(rifleReload());
	}

	IEnumerator rifleReload() {
		// isShooting clears at once, but rifleRdy only returns after time seconds.
		isShooting = false;
		animRifle.Play("load_Rifle");
		yield return new WaitForSeconds(time);
		rifleRdy = true;
	}

	void spamBullet () {
		CreateSound(rifleSnd, 1f, 1.05f, AudioChannels[0]);
		// If all riflePool bullets are still active, no bullet is placed, yet the sound above has
		// already played.
		for(int i = 0; i < rifleBullets.Count; i++) {
			if(!rifleBullets[i].activeInHierarchy) {
				rifleBullets[i].transform.position = riflePoint.position;
				rifleBullets[i].transform.rotation = riflePoint.rotation;
				rifleBullets[i].SetActive(true);
				break;
			}
		}
	}

	public void missile () {
		// A missile is spent only when one remains. The 1-second waitMissile cooldown is separate
		// from the isShooting gate.
		if(!isShooting && missileRdy && actualMissile > 0) {
			missileRdy = false;
			actualMissile -= 1;
			animMissile.localScale = new Vector3((float)actualMissile/maxMissile, 1, 1);
			CreateSound(missileSnd, 0.75f, 1.1f, AudioChannels[1]);
			UIMissile.text = actualMissile + "/" + maxMissile;
			for(int i = 0; i < missileBullets.Count; i++) {
				if(!missileBullets[i].activeInHierarchy) {
					missileBullets[i].transform.position = missilePoint.position;
					missileBullets[i].transform.rotation = missilePoint.rotation;
					missileBullets[i].SetActive(true);
					break;
				}
			}
			StartCoroutine(waitMissile());
		}
	}

	IEnumerator waitMissile() {
		yield return new WaitForSeconds(1);
		missileRdy = true;
	}

	public void UseUlti() {
		if(!isShooting && ultiRdy) {
			isShooting = true;
			ultiRdy = false;
			animUltiCharge.Play("load_Ulti");
			anima.Play("sword_slash");
			StartCoroutine(shotUlti());
		}
	}

	IEnumerator shotUlti() {

		// The projectile appears 0.53 s into sword_slash, and isShooting stays set for 0.82 s
		// more, 1.35 s in total.
		yield return new WaitForSeconds(0.53f);
		spamUlti();
		yield return new WaitForSeconds(0.82f);
		endUlti();
	}


	void spamUlti () {
		CreateSound(ultiSnd, 1f, 1.1f, AudioChannels[2]);
		for(int i = 0; i < ultiBullets.Count; i++) {
			if(!ultiBullets[i].activeInHierarchy) {
				ultiBullets[i].transform.position = ultiPoint.position;
				ultiBullets[i].transform.rotation = ultiPoint.rotation;
				ultiBullets[i].SetActive(true);
				break;
			}
		}
	}

	void endUlti() {
		isShooting = false;

		//trigger trophy times used ult.
		int times = PlayerPrefs.GetInt("UltiTimesUsed");
		times += 1;
		PlayerPrefs.SetInt("UltiTimesUsed", times);

		// The cases match exact counts, so each achievement is reported only on the use that
		// reaches 5, 30 or 100.
		switch(times) {
		case 5:
			Social.ReportProgress("ACHIEVEMENT_ID_ULTI_5X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: ulti skill 5x");
				} else {
					Debug.Log("Falha ao postar conquista: ulti skill 5x");
				}
			});
			break;
		case 30:
			Social.ReportProgress("ACHIEVEMENT_ID_ULTI_30X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: ulti skill 30x");
				} else {
					Debug.Log("Falha ao postar conquista: ulti skill 30x");
				}
			});
			break;
		case 100:
			Social.ReportProgress("ACHIEVEMENT_ID_ULTI_100X", 100.0f, (bool success) => {
				if (success) {
					Debug.Log("Conquista alcançada: ulti skill 100x");
				} else {
					Debug.Log("Falha ao postar conquista: ulti skill 100x");
				}
			});
			break;
		}
	}

	void turnUlti() {
		ultiRdy = true;
	}

	public void refillMissile() {
		int aux = actualMissile + 10;
		// Adds 10 and clamps to maxMissile: 4 left with maxMissile 10 gives 14, stored as 10.
		actualMissile = aux >= maxMissile ? maxMissile : aux;
		UIMissile.text = actualMissile + "/" + maxMissile;
		animMissile.localScale = new Vector3((float)actualMissile/maxMissile, 1, 1);
	}

	void CreateSound(AudioClip clip, float minPitch, float maxPitch, AudioSource canal) {
		
		canal.clip = clip;
		canal.pitch = Random.Range(minPitch, maxPitch);
		canal.Play();

	}
}
