/*
 * Scrolls the object from start_pos along the direction to end_pos while state is 1, jumping back
 * to start_pos near end_pos; _stop halts and resets it.
 */
using UnityEngine;

public class credits_move_up : MonoBehaviour {

	public Vector3 start_pos;
	public Vector3 end_pos;

	public int state = 0;

	public float speed = 0.05f;

	void Start () {
		transform.localPosition = start_pos;
	}

	public void _start(){
		state = 1;
		// Cancels a stop queued by _delayed_stop, so an immediate restart keeps running.
		CancelInvoke("_stop");
	}

	public void _delayed_stop(){
		Invoke("_stop", 0.02f);
	}

	public void _stop(){
		state = 0;
		transform.localPosition = start_pos;

		GameObject.Find("button_CANCEL_credits").GetComponent<BoxCollider>().enabled = false;
	}

	void Update () {

		if(state == 1){
			transform.Translate ( (-start_pos + end_pos).normalized * speed );
			if(Vector3.Distance(transform.localPosition, end_pos) < 0.1f){
				transform.localPosition = start_pos;
			}
		}

	}
}
