/*
 * In FixedUpdate, watches gc.baseHP; once it falls to HP or below, the part becomes a physics body
 * pushed by an explosion from (0,10,0), optionally spawning explosao. Ten seconds later it loses
 * its rigidbody, shrinks to nothing over a second and is destroyed.
 */
using UnityEngine;
using System.Collections;

public class destructionPart : MonoBehaviour {
	
	private bool ativo;
	public int HP;
	public GameObject explosao;
	public bool explode;
	
	private gameController gc;
	
	// Use this for initialization
	void Start () {
		ativo = false;
		gc = GameObject.FindWithTag ("Logics").GetComponent<gameController>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (!ativo){
			if (gc.baseHP <= HP){
				
				Vector3 pos = new Vector3(0f,10f,0f);
				rigidbody.isKinematic = false;
				rigidbody.AddExplosionForce (1000f, pos, 50.0F, 1000f);
				rigidbody.useGravity = true;
				// ativo makes the release and the coroutine happen only once.
				ativo = true;
				StartCoroutine(DestroyPart());
			}
		}
	}	
	
	IEnumerator DestroyPart (){
		
		
		
		if (explode){
			Instantiate(explosao,transform.position,Quaternion.identity);
		}
		
		yield return new WaitForSeconds (10f);
		
		// With the rigidbody gone, physics no longer moves the part while it scales down.
		Destroy (rigidbody);
		
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero,"time",1f));
		
		yield return new WaitForSeconds (1f);
		
		Destroy (gameObject);
	}
	
}
