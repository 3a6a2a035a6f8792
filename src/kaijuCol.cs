/*
 * Relays damage taken by this collider object to the linked Kaiju's CalcDamage.
 */
using UnityEngine;

public class kaijuCol : MonoBehaviour {

	public Kaiju kaijuBody;

	public void KaijuDamage(int i) {
		kaijuBody.CalcDamage(i);
	}
}
