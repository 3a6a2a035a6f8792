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
		// Seconds are the whole seconds of the minute; at 60 a minute is added and t keeps the rest.
		seg = Mathf.FloorToInt(t) % 60;
		if (t>=60){
			t-=60;
			min++;	
		}
		texto.text = min.ToString() + ":"+ seg.ToString();
	}
}
