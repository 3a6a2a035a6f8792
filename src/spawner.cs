/*
 * Spawns enemy waves set up in the inspector. Each spawn entry gives a prefab, its hp, damage and
 * speed, and the wait after it. Each wave also holds the defeated count that starts the next wave.
 * CreateWave shows the banner, shuffles the spawn points, waits five seconds, then places entry i
 * at point i until the list ends or the game is won or lost.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class spawn {
	public float spawnWaitTime;
	[SerializeField]
	private string name = "Enemies";
	public GameObject kaiju;
	public int hp;
	public int dano;
	public float speed;
}

[System.Serializable]
public class spawnWaves {
	[SerializeField]
	private string name = "Waves";
	public int nextWave;
	public spawn[] objs;
}

public class spawner : MonoBehaviour {

	public spawnWaves[] wave;
	private gameController gc;
	private List<GameObject> spwPoints;
	private GameObject SpawnPoint;
	private int waveNumber;
	public UILabel waveTxt;
	public int MaxKaijus;
	private int spawnLocation;
	

	public UILabel waveIntro;

	// Use this for initialization
	void Start () {
		waveNumber = 0;
		spawnLocation = 0;
	
		// Entry i of a wave uses spwPoints[i], so a wave needs no more entries than there are
		// SpawnPoint-tagged objects.
		spwPoints = new List<GameObject>(GameObject.FindGameObjectsWithTag("SpawnPoint"));
		gc = GameObject.FindWithTag("Logics").GetComponent<gameController>();
		StartCoroutine(CreateWave());
		
		SpawnPoint = spwPoints[0];
	}
	
	
	public void CheckSpawn () {
		
		// Example: with nextWave 10 and MaxKaijus 50, a call made when kaijusDefeated is 10 starts
		// the next wave index, so wave must have an entry there.
		if(wave[waveNumber].nextWave == gc.kaijusDefeated && gc.kaijusDefeated < MaxKaijus){
			waveNumber++;
			
			StartCoroutine(CreateWave());
			
		}
		
	}	//checkSpawn
	
	IEnumerator CreateWave () {
		// This wave's own number: a later wave that starts while this one still spawns leaves it be.
		int waveNumber = this.waveNumber;
		
		waveTxt.text = "WAVE " + (waveNumber+1);
		waveIntro.text = waveTxt.text;
		
		iTween.ScaleTo(waveIntro.gameObject, iTween.Hash(	"y", 60,
													"time",1f,
													"easetype", iTween.EaseType.easeOutBack));
		
		iTween.ScaleTo(waveIntro.gameObject, iTween.Hash(	"y", 0,
													"time",1f,
													"delay",3f));
		
		ChangeSpawn();
		
		//Espera 5 segundos antes de comecar
		yield return new WaitForSeconds(5);
		
		for(int i = 0; i < wave[waveNumber].objs.Length; i++){
			
			if(gc.estado != gameController.gameState.win && gc.estado != gameController.gameState.loose){
			
			GameObject enemy = (GameObject)Instantiate(wave[waveNumber].objs[i].kaiju, spwPoints[i].transform.position, spwPoints[i].transform.rotation);
			
			Kaiju cp = enemy.GetComponent<Kaiju>();
			cp.hp = wave[waveNumber].objs[i].hp;
			cp.dano = wave[waveNumber].objs[i].dano;
			cp.spd = wave[waveNumber].objs[i].speed;

			yield return new WaitForSeconds(wave[waveNumber].objs[i].spawnWaitTime);
			}
			else{
				break;
			}
		}
	}	//CreateWave
	
	void ChangeSpawn () {
		
		// Fisher-Yates shuffle: each slot swaps with a random slot at or after it, because
		// Random.Range's int upper bound is exclusive.
		for(int i = 0; i < spwPoints.Count; i++){
			GameObject temp = spwPoints[i];
			int randomIndex = Random.Range(i, spwPoints.Count);
			
			spwPoints[i] = spwPoints[randomIndex];
			spwPoints[randomIndex] = temp;
		}
		
	}	//ChangeSpawn

}	//class
