/*
 * Eases the object's Euler angles back toward rest each physics step. A z angle above 180 goes
 * toward 359.99 and anything else toward 0.
 */
using UnityEngine;

public class koleso_sipka_rotation_scratch : MonoBehaviour {

	public int speed = 4;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		
	if (transform.eulerAngles.magnitude > 0.05f){
		
			if (transform.eulerAngles.z > 180){
			
				// With speed 4, each step covers 1/5 of the remaining gap; for example, z = 90
				// becomes 72.
				transform.eulerAngles = (transform.eulerAngles*speed + ALL.newVector3(0,0,359.99f))/(speed+1);
				
			}else{
			
			transform.eulerAngles = (transform.eulerAngles*speed + Vector3.zero)/(speed+1);
			}
	}
	
	}
}
