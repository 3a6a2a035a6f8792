/*
 * Parameterless hooks that play step, fall, punch and roar clips on one AudioSource. KaijuPunch
 * forwards to Kaiju.Punch, which damages the base.
 */
using UnityEngine;

public class kaiju_animTrigger : MonoBehaviour {

	public Kaiju kaijuBody;
	public AudioClip[] andar;
	public AudioClip berrin;
	public AudioClip queda;
	public AudioClip soco;
	public AudioSource som;

	void KaijuPunch() {
		kaijuBody.Punch();
	}

	void Anda() {
		int toca = Random.Range(0, andar.Length);
		som.clip = andar[toca];
		som.Play();
	}

	void Cair() {
		som.clip = queda;
		som.Play();
	}

	void Soco() {
		som.clip = soco;
		som.Play();
	}

	void Berro () {
		som.clip = berrin;
		som.Play();
	}
}
