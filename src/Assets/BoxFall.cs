/*
 * While enabled, drops the object 0.1 units and spins it by a fixed random angle each physics
 * step.
 */
using UnityEngine;

public class BoxFall : MonoBehaviour {
    public bool enabled;
    Vector3 rot;
    
    void Awake() {
	rot = ALL.newVector3(0, 0, Random.Range(-10, 10));
    }

    void FixedUpdate() {
	if (enabled) {
	    transform.position += ALL.newVector3(0,-0.1f,0);
	    transform.Rotate(rot);
	}
    }	
}
