/*
 * Loads the scene named in nivel when CarregaNivel is invoked.
 */
using UnityEngine;

public class introNextLevel : MonoBehaviour {
	public string nivel;

	void CarregaNivel () {

		Application.LoadLevel(nivel);

	}
}
