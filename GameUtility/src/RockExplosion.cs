/*
 * In Awake, pushes every child rigidbody away from ExplosionPoint once, with force ExplosionPower
 * and radius 2; ExplosionPoint must be assigned.
 */
using UnityEngine;

public class RockExplosion : MonoBehaviour {
	public float ExplosionPower = 200.0f;
	public Transform ExplosionPoint = null;
	// Use this for initialization
	void Awake () {
		Rigidbody[] rigidBodyList = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody rb in rigidBodyList){
			rb.AddExplosionForce(ExplosionPower, ExplosionPoint.position, 2);
		}
		
	
	}
}
