/*
 * On Return, makes the rigidbody non-kinematic and pushes it with an explosion at the object named
 * target, using power, radius and an upward modifier of 5.
 */
using UnityEngine;

public class kinematicExample : MonoBehaviour
{
	private Transform posicao;
	public float radius = 5.0F;
	public float power = 50.0F;

	void Start ()
	{
		posicao = GameObject.Find("target").transform;
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Return) ) {
			rigidbody.isKinematic = false;
			
			rigidbody.AddExplosionForce (power, posicao.position, radius, 5.0F);
		}
		    
	}
}
