/*
 * Eases localPosition toward list_of_pos[state] plus an extra offset, closing 1/(speed+1) of the
 * gap each fixed step and stopping within 0.01; at speed 25 that is about 3.8% per step.
 */
using UnityEngine;

public class goTo2 : MonoBehaviour {

	private int old_state = 0;
	public int state;
	public Vector3[] list_of_pos;
	public int speed = 25;

	private Vector3 extra_posun;

	public void Awake(){
		extra_posun = Vector3.zero;
	}

	public int getOldState(){
		return old_state;
	}

	public void nastav_extra_posun(Vector3 v){
		this.extra_posun = v;
	}

	public Vector3 get_extra_posun(){
		return this.extra_posun;
	}

	void FixedUpdate(){
		if(state != old_state){
			// nastala zmena do stavu "state"
			// prave sme zmenili state
			old_state = state;
		}

		// state must be a valid index into list_of_pos.
		if(Vector3.Distance(this.transform.localPosition, list_of_pos[state]+extra_posun) > 0.01f){
			this.transform.localPosition = ( this.transform.localPosition * speed +  (list_of_pos[state] + extra_posun ))  /  (speed+1);
		}
	}
}
