/*
 * Starts a linear iTween RotateAdd of vel on z every frame.
 */
using UnityEngine;

public class giraOBJ : MonoBehaviour {
	public float vel;

	void LateUpdate () {

		iTween.RotateAdd (gameObject, iTween.Hash("z",vel, "easetype", iTween.EaseType.linear));
	}
}
