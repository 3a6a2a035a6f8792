/*
 * Fire starts a burst of three tiroObj shots at this transform, 0.2 s apart, each with the audio
 * source. It then plays the reload animation and ignores further Fire calls for three more
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class botDispara : MonoBehaviour {
	public GameObject tiroObj;
	public Animator carregaAnim;
	
	
	private bool dispara;
	
	public void Fire () {

		if(!dispara){
			StartCoroutine(atira());
		}
	}
	
	IEnumerator atira (){
		
		dispara = true;
		
		audio.Play ();
		Instantiate(tiroObj, transform.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		audio.Play ();
		Instantiate(tiroObj, transform.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		audio.Play ();
		Instantiate(tiroObj, transform.position, transform.rotation);		
		carregaAnim.Play("load_Drone");
		
		
		yield return new WaitForSeconds (3.0f);
		
		dispara = false;
		
		}
	}
