/*
 * Drives one kaiju from spawn to removal as a state machine: born, walk, attack and death, plus
 * end once the match finishes. It adds itself to the gameController's kaijus list and walks by
 * NavMeshAgent toward the object tagged Base. Entering BaseArea switches it to attacking. On death
 * it reports score and the kill, may drop a powerup, and destroys itself four seconds later.
 */
using UnityEngine;
using System.Collections;

public class Kaiju : MonoBehaviour {

	private Transform alvo;
	public enum kaijuState {
		born, walk, attack, death, end
	}
	public kaijuState state;

	public int hp;
	public float spd;
	public int dano;

	public int pontos;
	public GameObject showDmg;
	public Transform dmgDisplay;

	private NavMeshAgent agent;
	private gameController gc;
	public GameObject[] powerups;
	public AudioClip[] BornSnd;
	public AudioClip[] DeathSnd;
	private bool isAttacking;
	public Animator anim;
	public GameObject particula;
	public GameObject waterSplash;
	public Transform particlePoint;

	// Use this for initialization
	void Start () {
		alvo = GameObject.FindGameObjectWithTag("Base").transform;
		agent = GetComponent<NavMeshAgent>();
		agent.speed = spd;
		gc = GameObject.FindWithTag("Logics").GetComponent<gameController>();
		gc.kaijus.Add(this.gameObject);
		isAttacking = false;
		StartCoroutine(KaijuBorn());
	}

	IEnumerator KaijuBorn() {
		state = kaijuState.born;
		agent.SetDestination(alvo.position);
		// The destination is set, but zero acceleration holds the kaiju in place for the 2-second
		// spawn. Speed returns only if the match has not ended meanwhile.
		agent.acceleration = 0;
		int toca = Random.Range(0,BornSnd.Length);
		audio.clip = BornSnd[toca];
		audio.pitch = Random.Range(0.8f,1.05f);
		audio.Play();
		Instantiate(waterSplash, new Vector3(transform.position.x, transform.position.y + 9, transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(2f);
		if(state != kaijuState.end) {
			agent.acceleration = spd;
			state = kaijuState.walk;
		}
	}

	public void CalcDamage(int i) {
		// Hits during born or death are ignored, so KaijuDeath cannot run twice. hp is clamped: hp
		// 30 hit for 50 gives 0.
		if(state == kaijuState.attack || state == kaijuState.walk) {
			hp = hp < i ? 0 : hp - i;

			if(hp <= 0) {
				KaijuDeath();
			}
		}
	}

	void KaijuDeath() {
		state = kaijuState.death;
		int toca = Random.Range(0,DeathSnd.Length);
		anim.SetTrigger("morre");
		audio.clip = DeathSnd[toca];
		audio.Play();
		gc.kaijus.Remove(this.gameObject);
		gc.AddScore(pontos);
		gc.KaijuKilled();
		// The agent is disabled so the body stays put during the death animation and the 4-second
		// wait.
		agent.enabled = false;
		GameObject effect = (GameObject)Instantiate(showDmg, dmgDisplay.position, Quaternion.identity);
		showPoints pointsLabel = effect.GetComponent<showPoints>();
		pointsLabel.points = pontos;

		roleta();
		StartCoroutine(waitDeath());
	}

	IEnumerator waitDeath() {
		yield return new WaitForSeconds(4);
		Instantiate(particula, particlePoint.position, particlePoint.rotation);
		Destroy(this.gameObject);
	}

	void OnTriggerEnter(Collider col) {

		// Only a walking kaiju starts attacking, and isAttacking keeps a second trigger entry from
		// restarting the punch.
		if(col.tag == "BaseArea" && state == kaijuState.walk && !isAttacking) {
			isAttacking = true;
			state = kaijuState.attack;
			anim.Play("soco");
			agent.enabled = false;
		}

	}

	/// <summary>
	/// Base damage is applied here, through kaiju_animTrigger.KaijuPunch, not on trigger entry.
	/// </summary>
	public void Punch() {
		gc.BaseDamage(dano);
	}

	void roleta() {
		int sorteio = Random.Range(0,101);
		// Integer Random.Range excludes 101, so sorteio is 0–100. Only 91–100, ten of the 101
		// values, lead to a drop.
		if (sorteio > 90) {
			DropItem();
		}
	}

	void DropItem () {
		int item = Random.Range(0,101);
		// item is 0–100. Values 0–50 pick slot 0, 51–75 slot 1, 76–90 slot 2 and 91–100 slot 3; 90
		// itself lands in the third branch.
		if (item <= 50) { //50% dropar medkit
			Instantiate(powerups[0], dmgDisplay.position, Quaternion.identity);
		} else if (item > 50 && item <= 75) { //25% dropar damage
			Instantiate(powerups[1], dmgDisplay.position, Quaternion.identity);
		} else if ( item > 75 && item <= 90) { // 15% dropar speed
			Instantiate(powerups[2], dmgDisplay.position, Quaternion.identity);
		} else if ( item >= 90) { // 10% dropar aerobase
			Instantiate(powerups[3], dmgDisplay.position, Quaternion.identity);
		}
	}

	void FixedUpdate () {
		// Runs every physics step after the match ends and starts another KaijuWIN each time. The
		// end state also makes CalcDamage ignore hits.
		if(gc.estado == gameController.gameState.loose) {
			StartCoroutine(KaijuWIN());
		}
		if(gc.estado == gameController.gameState.win) {
			StartCoroutine(KaijuWIN());
		}
	}

	IEnumerator KaijuWIN() {
		state = kaijuState.end;
		agent.enabled = false;
		anim.SetTrigger("idle");
		do {
			yield return new WaitForSeconds(Random.Range(2f,3f));
		}while(state == kaijuState.end);
	}
}
