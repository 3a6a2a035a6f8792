/*
 * Keeps the drone on the iTween path named bot at fraction actual, facing a point 7 units above
 * its target kaiju. Back raises the target fraction by 0.2 and Fwd lowers it, using a one-second
 * eased tween that writes actual through SlidePercentage and wraps at the ends. FixedUpdate starts
 * a nearest-kaiju search at most once per AITime.
 */
using UnityEngine;
using System.Collections;

public class botMove : MonoBehaviour {

	/// <summary>
	/// Target path fraction, moved in steps of 0.2; actual follows it through the tween.
	/// </summary>
	public float value = 0.2f;
	public float actual;
	private bool isMoving;

    public Transform target;
    
	private GameObject closestKaiju;
    private gameController gc;
	
	public float AITime = 1f;
	/// <summary>
	/// Cleared while a search waits out AITime, so FixedUpdate starts no second one.
	/// </summary>
	private bool searchTime = true;
	
	void Start () {
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();

	}
	
	IEnumerator searchKJ(){
		
	    float closestDist = Mathf.Infinity;
		searchTime = false;
		
		foreach(GameObject kj in gc.kaijus){
			// Squared distances compare the same way as real ones and need no square root.
			float dist = (transform.position - kj.transform.position).sqrMagnitude;
			if (dist < closestDist){
			    closestDist = dist;
				closestKaiju =kj;
				target = closestKaiju.transform;
			}
		}
		
		yield return new WaitForSeconds (AITime);
	    searchTime = true;		
	}

	void Update () {
		
		//slide
		iTween.PutOnPath(gameObject,iTweenPath.GetPath("bot"),actual);
		
		//addTP
		if (target!=null){
			Vector3 TP = new Vector3(target.position.x,target.position.y+7,target.position.z);
			transform.LookAt(TP);
		}
		
	}
	
	
	private void FixedUpdate()
	{
		// No search runs on an empty list, so target keeps its last kaiju.
		if (gc.kaijus.Count>0 && searchTime){
			StartCoroutine (searchKJ());
		}
	}
	
	/// <summary>
	/// iTween's onupdate target, called by name with each tweened value.
	/// </summary>
	private void SlidePercentage(float p){
		actual = p;
	}
	
	public void Back (){
		if (!isMoving){
		StartCoroutine(rotFwd());
		}
	}
	
	public void Fwd (){
		if (!isMoving){
		StartCoroutine(rotBack());
		}
	}
	
	IEnumerator rotFwd(){
		isMoving =true;
		value += 0.2f;
		// When the step passes 1, actual jumps to the start and tweens to 0.2.
		if (value <=1){
		iTween.ValueTo(gameObject, iTween.Hash("from",actual, "to", value, "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "onupdate","SlidePercentage" ));
		}
		else{
			value = 0.2f;
			actual = 0;
			iTween.ValueTo(gameObject, iTween.Hash("from",actual, "to", value, "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "onupdate","SlidePercentage" ));
		}
		// Waiting 1.1 s, just past the 1 s tween, keeps isMoving set until the slide ends, so
		// steps don't overlap.
		yield return new WaitForSeconds (1.1f);		
		isMoving = false;
	}
	
	IEnumerator rotBack(){
		isMoving =true;
		value -= 0.2f;
		// Below 0 it wraps the other way: actual jumps to 1 and tweens to 0.8.
		if (value >=0){
		iTween.ValueTo(gameObject, iTween.Hash("from",actual, "to", value, "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "onupdate","SlidePercentage" ));
		}
		else if (value<0){
			actual = 1f;
			value = 0.8f;
			iTween.ValueTo(gameObject, iTween.Hash("from",actual, "to", value, "time", 1f, "easetype", iTween.EaseType.easeInOutSine, "onupdate","SlidePercentage" ));
		}
		yield return new WaitForSeconds (1.1f);		
		isMoving = false;
	}
	
}
