/*
 * Scales an object from start_scale toward end_scale, then back, with the return accelerating as
 * the speed weight decays by 0.95 per step. Without trigger_by_state, it waits out the start
 * delay, holds for time steps, and destroys itself 100 steps after the return begins. With it,
 * go_state starts a run, state 2 starts the return, and the run resets to state 0 at start_scale.
 */
using UnityEngine;

public class scale_prilet_zapulzovanie_a_odlet : MonoBehaviour {

	public Vector3 start_scale;
	public Vector3 end_scale;
	
	Vector3 goto_scale;
	
	public int time = 150;
	
	public float speed = 25;
	
	public bool trigger_by_state;
	public int state;
	
	public int no_state_time_start_delay;
	
	void Awake () {
		
		transform.localScale = start_scale;
		
		goto_scale = end_scale;
	}
	
	
	public void go_state(){
		
		
		state = 1;
		speed = 25;
		
		
		transform.localScale = start_scale;
		
		goto_scale = end_scale;
		
	}
	
	void FixedUpdate () {
		
		if (trigger_by_state){
			
			if (state != 0){
				// Each step closes 1/(speed+1) of the gap.
				transform.localScale = ( transform.localScale*(speed) + goto_scale)/(speed + 1);
			}
			
			if (state == 2){
				
				speed = speed*0.95f;
				goto_scale = start_scale;
				
				// From 25, speed drops below 0.1 after about 108 steps.
				if (speed < 0.1f){
					
					go_state();
					// go_state snaps the scale back to start_scale and sets state to 1, so state
					// is forced to 0 afterwards to stop.
					state = 0;
				}
				
			}
			
			
			
			
		}else{
		
		
		if(no_state_time_start_delay <= 0){
			transform.localScale = ( transform.localScale*(speed) + goto_scale)/(speed + 1);
		
		time--;
		
		if (time <= 0){
			
			goto_scale = start_scale;
			
			speed *= 0.95f;
			
			
			// Destroys the object 100 steps after time first reaches 0.
			if (time < -100){
				
				
				DestroyImmediate(gameObject);
				
			}
		}
		}else{
			
			no_state_time_start_delay--;
		}
		}
	}
}
