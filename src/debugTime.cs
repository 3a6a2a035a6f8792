using UnityEngine;

public class debugTime : MonoBehaviour {
	
	private int seg;
	private int min;
	private UILabel texto;
	public float t=0;

	// Use this for initialization
	void Start () {
		texto = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		t += Time.deltaTime;
		// Seconds are the rounded elapsed time; t resets once it passes 59, adding a minute.
		seg = Mathf.RoundToInt(t);
		if (t>59){
			t=0;
			min++;	
		}
		texto.text = min.ToString() + ":"+ seg.ToString();
	}
}
