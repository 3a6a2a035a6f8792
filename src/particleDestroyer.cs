/*
 * Start runs as a coroutine that destroys this GameObject after TimedDestroy seconds.
 */
using UnityEngine;
using System.Collections;

public class particleDestroyer : MonoBehaviour {

	public float TimedDestroy;

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(TimedDestroy);
		Destroy(this.gameObject);
	}
}
