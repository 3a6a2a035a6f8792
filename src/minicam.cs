using UnityEngine;

public class minicam : MonoBehaviour {

	public int xPos;
	public int yPos;
	
	// Update is called once per frame
	void Update () {
		
		// A square viewport a quarter of the screen height per side, its bottom edge yPos pixels
		// below the top. It is recomputed every frame.
		gameObject.camera.pixelRect = new Rect(0f,  Screen.height - yPos, Screen.height*0.25f, Screen.height*0.25f);
	}
}
