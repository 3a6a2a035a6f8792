/*
 * Moves the bullet along its local forward axis each frame and turns the first raycast hit into an
 * effect: scenery ends it, a power-up is triggered, and a kaiju part hit during the ingame state
 * gets points. Points come from pontos times gc.multiplicador. The same value goes to the score
 * through gc.AddScore, to the part through kaijuCol.KaijuDamage and to a spawned showPoints label.
 * The bullet deactivates rather than destroys itself, and OnEnable resets used, so the same object
 * can be enabled again.
 */
using UnityEngine;

/// <summary>
/// Expires tempo seconds after it is enabled. Its hits come only from a forward ray each frame,
/// over the step it has just moved and rayDist beyond.
/// </summary>
public class Bullet : MonoBehaviour {
	
	/// <summary>
	/// Spawned at the bullet on a scoring hit; its showPoints component receives the points.
	/// </summary>
	public GameObject showDmg;

	/// <summary>
	/// Base points before gc.multiplicador and any bonus factor; the result is both score and kaiju
	/// damage.
	/// </summary>
	public int pontos;
	public float tempo = 5f;
	public float speed=50;
	
	private float startTime;
	public float rayDist = 0.2f;
	
	/// <summary>
	/// bonus doubles the points on medium parts and triples them on heavy parts; nobonus uses the
	/// base value on every tag.
	/// </summary>
	public enum tipo
	{
		bonus,
		nobonus	
	};
	public tipo Tipo;
	
	/// <summary>
	/// Ulti bullets score any of the three kaiju tags at the base rate, with no medium or heavy
	/// bonus.
	/// </summary>
	public bool isUlti;
	public bool soltaParticula;
	public GameObject particula;
	
	private gameController gc;
	
	// Use this for initialization
	void Start () {	
		startTime = Time.realtimeSinceStartup;
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();
	}
	
	/// <summary>
	/// Blocks a second score from the remaining checks in the same Update; OnEnable clears it for
	/// the next use.
	/// </summary>
	private bool used;
	
	void OnEnable(){
		used = false;
		// Scheduled on every enable; OnDisable cancels it, so an early hit leaves no pending
		// deactivation for the next use.
		Invoke("DestroyObj", tempo);
	}
	
	void DestroyObj (){
		gameObject.SetActive(false);
	}
	
	void OnDisable(){
		CancelInvoke();
	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate(new Vector3(0,0,1)*speed*Time.deltaTime);

	
		RaycastHit hit;
		// The ray starts one step back so the segment just travelled is checked: at speed 50 and
		// 0.02 s it starts 1 unit behind and is 1.2 units long.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// Only hits on this frame's step or within rayDist ahead count. OnTriggerEnter does nothing.
		if (Physics.Raycast(transform.position - fwd*speed*Time.deltaTime, fwd, out hit, speed*Time.deltaTime + rayDist)){
			Debug.DrawLine(transform.position, hit.point);
			
			// Floor and Scenario hits end the bullet in any game state, with an optional particle
			// at the hit point.
			if (hit.transform.tag == "Floor" || hit.transform.tag == "Scenario"){
				if (soltaParticula){
					Instantiate(particula, hit.point, Quaternion.identity);
				}
				DestroyObj();
			}			

			// A PowerUp hit calls its PowerUp method, outside the ingame check too.
			if (hit.transform.tag == "PowerUp" ){
				powerUp p = hit.transform.GetComponent<powerUp>();
				p.PowerUp();
				DestroyObj();
			}	
			
			// Outside the ingame state a kaiju hit scores nothing and the bullet keeps flying.
			if (gc.estado == gameController.gameState.ingame){
				
				if (isUlti && !used){
					
					if (hit.transform.tag == "KaijuNormalDmg" || hit.transform.tag == "KaijuMediumDmg" || hit.transform.tag == "KaijuHeavyDmg"){
						
						used = true;
						GameObject show  = (GameObject) Instantiate(showDmg, transform.position, Quaternion.identity);
						showPoints s = show.GetComponent<showPoints>();
						kaijuCol kj = hit.transform.GetComponent<kaijuCol>();
						
						int Modifier;
						
						// The cast truncates: pontos 10 at multiplier 1.25 gives 12.
						Modifier = (int)(pontos*gc.multiplicador);
							
						
						s.points = Modifier;
						gc.AddScore(Modifier);
						kj.KaijuDamage(Modifier);
						
						if (soltaParticula){
							Instantiate(particula, hit.point, Quaternion.identity);
						}
						
						DestroyObj();						
						
					}			
					
				}
				
			
				if (!isUlti && !used && hit.transform.tag == "KaijuNormalDmg" ){
					
					used = true;
											
					GameObject show  = (GameObject) Instantiate(showDmg, transform.position, Quaternion.identity);					
					showPoints s = show.GetComponent<showPoints>();
					
					kaijuCol kj = hit.transform.GetComponent<kaijuCol>();
					
					int Modifier;
					
					Modifier = (int)(pontos*gc.multiplicador);
						
					
					s.points = Modifier;
					gc.AddScore(Modifier);
					kj.KaijuDamage(Modifier);
					
					if (soltaParticula){
						Instantiate(particula, hit.point, Quaternion.identity);
					}
					
					DestroyObj();
					
				}
				
				
				if (!isUlti && !used && hit.transform.tag == "KaijuMediumDmg"){
					
					used = true;				
					
					GameObject show  = (GameObject) Instantiate(showDmg, transform.position, Quaternion.identity);
					showPoints s = show.GetComponent<showPoints>();
					
					kaijuCol kj = hit.transform.GetComponent<kaijuCol>();
					
					int Modifier;
					
					// Bonus bullets double here: 10 points at multiplier 1.5 give 30 instead of
					// 15.
					if (Tipo == tipo.nobonus){
						Modifier = (int)(pontos*gc.multiplicador);
					}
					
					else Modifier = (int) (pontos*gc.multiplicador*2);
						
					
					s.points = Modifier;
					gc.AddScore(Modifier);
					kj.KaijuDamage(Modifier);
					
					if (soltaParticula){
						Instantiate(particula, hit.point, Quaternion.identity);
					}
					
					DestroyObj();
					
				}
				
				
				if (!isUlti && !used && hit.transform.tag == "KaijuHeavyDmg" ){					
					
					used = true;					
					
					GameObject show  = (GameObject) Instantiate(showDmg, transform.position, Quaternion.identity);
					showPoints s = show.GetComponent<showPoints>();
					
					kaijuCol kj = hit.transform.GetComponent<kaijuCol>();
					
					int Modifier;
					
					// Bonus bullets triple here: 10 points at multiplier 1.5 give 45.
					if (Tipo == tipo.nobonus){
						Modifier = (int)(pontos*gc.multiplicador);
					}
					
					else Modifier = (int) (pontos*gc.multiplicador*3);
						
					
					s.points = Modifier;
					gc.AddScore(Modifier);
					kj.KaijuDamage(Modifier);
					
					if (soltaParticula){
						Instantiate(particula, hit.point, Quaternion.identity);
					}
					
					DestroyObj();
				
				}
				
			}
			
		}
				
	}
	
	void OnTriggerEnter (Collider col){
		
	}
}
