/*
 * musicPart fades som[1], som[2] or som[3] up to full volume over two seconds through iTween, and
 * any other value does nothing. The callback only stores a value.
 */
using UnityEngine;

public class musicManager : MonoBehaviour {

	public float value;
	public AudioSource[] som;

	// Use this for initialization
	void Start () {
	}

	void OnDisable () {
	}

	void tweenOnUpdateCallBack(float newValue) {
		value = newValue;
	}

	public void musicPart (int i) {
		switch (i) {
		case 1:
			iTween.AudioTo(som[1].gameObject,iTween.Hash("volume",1f, "time", 2f));
			break;
		case 2:
			iTween.AudioTo(som[2].gameObject,iTween.Hash("volume",1f, "time", 2f));
			break;
		case 3:
			iTween.AudioTo(som[3].gameObject,iTween.Hash("volume",1f, "time", 2f));
			break;
		}
	}
}
