/*
 * Shows a random tip and starts loading, at low background priority, the scene whose name is
 * stored under the "level" PlayerPrefs key.
 */
using UnityEngine;

public class preloader : MonoBehaviour {

	public GameObject[] tips;
	public string[] tipsTxt;
	public UILabel tipText;
	public UILabel loadProgress;
	
	AsyncOperation loadOp;
	// Use this for initialization
	void Start () {
		
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		int i = Random.Range(0, tipsTxt.Length);
		
		tipText.text = tipsTxt[i];
		
		loadOp = Application.LoadLevelAsync(PlayerPrefs.GetString("level"));
		
	}	// Start
	
}
