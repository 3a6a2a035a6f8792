/*
 * Plays this object's audio source when Tocasom is invoked.
 */
using UnityEngine;

public class introPlaySnd : MonoBehaviour {
	void Tocasom () {
		audio.Play();
	}
}
