using UnityEngine;

public class ocean_offset : MonoBehaviour {

	public float velX;
	public float velY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls the texture at velX/velY UV units per second, frame-rate independent;
		// renderer.material gives this renderer its own material.
		Vector2 newOffset = new Vector2(renderer.material.mainTextureOffset.x + velX * Time.deltaTime, renderer.material.mainTextureOffset.y + velY * Time.deltaTime);
		renderer.material.mainTextureOffset = newOffset;
	}
}
