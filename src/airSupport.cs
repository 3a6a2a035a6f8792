/*
 * Counts CheckSupport calls. Once support of them have come in and no run is playing, it turns rot
 * to a random heading and plays the airSupport animation. One second later it spawns a random
 * power-up prefab at Alvo.
 */
using UnityEngine;
using System.Collections;

public class airSupport : MonoBehaviour {
	
	public GameObject[] powerups;
	public Transform Alvo;
	private gameController gc;
	public int support;
	private int sp;
	public Animator anim;
	private bool isPlay;
	public Transform rot;

	// Use this for initialization
	void Start () {
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();
		sp = 0;
	}
	
	public void CheckSupport(){
		
		sp++;
		
		// Calls made during the two-second run still raise sp, so counting toward the next run
		// goes on.
		if (sp>=support && !isPlay){
			isPlay =true;
			sp = 0;
			int r = Random.Range (0,360);
			rot.Rotate(new Vector3(0,r,0));
			anim.Play ("airSupport");
			StartCoroutine (waitAnim());
		}
	}
	
	IEnumerator waitAnim (){
		yield return new WaitForSeconds (1f);
		supRoleta();
		yield return new WaitForSeconds (1f);
		isPlay = false;
	}
	
	private void supRoleta(){
		// Int Range gives 0 to 100: 0–50 picks the first prefab, 51–75 the second, 76–90 the third
		// and 91–100 the fourth.
		int valor = Random.Range(0,101);
		if (valor<=50){
			Instantiate(powerups[0],Alvo.position,Quaternion.identity);
		}
		else if (valor >50 && valor <=75){
			Instantiate(powerups[1],Alvo.position,Quaternion.identity);
		}
		
		else if (valor >75 && valor <=90){
			Instantiate(powerups[2],Alvo.position,Quaternion.identity);
		}
		else if (valor >=90){
			Instantiate(powerups[3],Alvo.position,Quaternion.identity);
		}
	
	}
}
