/*
 * Copies the target's x and y onto this object every physics step and keeps its own z. It does
 * nothing while obj is null.
 */
using UnityEngine;

public class moveToAbsoluteXY : MonoBehaviour {

	public Transform obj;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		
		if ( obj != null){
		transform.position = ALL.newVector3(obj.transform.position.x,obj.transform.position.y,transform.position.z);
		}
	}
}
