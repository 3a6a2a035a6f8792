/*
 * A floating points label. It keeps its spawn world position, is reparented under the HUD anchor,
 * and while persistent follows that point as mapped from the main camera onto the UI camera. After
 * one second it stops following, tweens toward the Score object while shrinking, and then destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class showPoints : MonoBehaviour {

	public bool isDamage = false;
	public Camera UIcam;
	public UIRoot uiroot;
	public Vector3 target;
	public GameObject target2;
	public int points;
	private UILabel texto;
	private gameController cp;
	private bool isPersistent;
	
	void Start () {
		UIcam = GameObject.Find("UICam").camera;
		uiroot = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>();
		target2 = GameObject.Find("Score");
		
		target = transform.position; //pega a pos inicial do personagem no mundo (SPAWN)
		
		//coloca o objeto dentro do root do HUD
		transform.parent = GameObject.Find("Anchor").transform;
		
		//Taca a coroutine
		StartCoroutine(mostraPontos());
		
		texto = GetComponent<UILabel>();
		
		texto.text = points.ToString();
		isPersistent = true;
		cp = GameObject.FindWithTag("Logics").GetComponent<gameController>();
		
	}
	
	void Update () {
		Vector3 screenPos = Camera.main.WorldToViewportPoint(target);
		screenPos = UIcam.ViewportToWorldPoint(screenPos);
		screenPos.z = 0;
		
		// target rises 10 world units per second, so the label drifts upward while it follows.
		target.y += 10 * Time.deltaTime;
		
		if(isPersistent)
			transform.position = screenPos; 
		
		
	}
	
	IEnumerator mostraPontos(){
		
		Vector3 endPos = UIcam.WorldToViewportPoint(target2.transform.position);
		endPos = UIcam.ViewportToWorldPoint(endPos);
		endPos.z = 0;
		
		// Starting at zero scale lets the elastic tween pop the label up to 30.
		transform.localScale = Vector2.zero;
		
		//mostra os pontos que esta ganhando
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(30,30,0),
												"time",0.25f,
												"easetype",iTween.EaseType.easeOutElastic));
		
		iTween.MoveTo(gameObject,iTween.Hash("position",endPos,
											"time",1f,
											"delay",1f,
											"easetype", iTween.EaseType.easeInOutSine,
											"oncomplete","destruir"));
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.zero,
												"time",1f,
												"delay",1f));
		
		yield return new WaitForSeconds(1f);
		
		// From here Update stops setting position, so the MoveTo with the one-second delay takes
		// over.
		isPersistent = false;

		
		

	}	//IEnumerator
	
	void destruir () {
		Destroy(gameObject);
	}

}	// class
