/*
 * Shakes the object while time counts down once per physics tick. It raises the strong vibration
 * flag whenever time has been increased, and snaps back to the rest position at zero.
 */
using System;
using UnityEngine;

public class Zemetras : MonoBehaviour {

	public int  time;
	private int old_time;
	public float magnitude=1;
	public float speed=5;
	private Vector3 position;
	private Vector3 position2;
	
	private void Awake(){
		position = this.transform.localPosition;
		position2 = this.transform.localPosition;
	}
	private void FixedUpdate() {
		if (time > 0) {
			if (old_time < time){
				GameEngine.tick_strong_vibration = true;
			}
			time--;
			position2 = ALL.newVector3(UnityEngine.Random.Range(-magnitude, magnitude), UnityEngine.Random.Range(-magnitude, magnitude), position.z);
			// Weighted average in which the rest position counts speed times and a random point
			// within plus or minus magnitude counts once.
			transform.localPosition = (position*speed + position2)/(speed+1); 
			if (time == 0) { transform.localPosition = position; }
		}
		old_time = time;
	}
}
