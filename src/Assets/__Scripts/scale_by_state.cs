/*
 * Eases localScale toward list_of_scales[state], with state −1 meaning idle. A state change resets
 * the speed, re-shows child sprites and restores the position. Tiny scales can hide the sprites
 * and end the easing, or move the object out of view when state 0 was the target. delayed_time is
 * a one-shot delay: it is consumed into delayed_time2 and counted down before easing starts.
 */
using UnityEngine;

public class scale_by_state : MonoBehaviour {

	public float speed = 25;
	
	public int state = -1;
	int old_state = -1;
	
	public bool turn_off_SR_when_too_small;
	
	public bool move_away_when_too_small;
	
	public Vector3[] list_of_scales;
	
	public int delayed_time;
	int delayed_time2;
	
	float default_speed;
	
	public bool hide_faster_and_faster;
	
	Vector3 default_pos;
	
	void Awake () {
		
		default_speed = speed;
		
		default_pos = transform.localPosition;
		
		
		if (move_away_when_too_small){
			
			
			// An object that starts nearly invisible is parked 1000 units out from its parent
			// straight away.
			if ( transform.localScale.x < 0.02f){
			
			transform.localPosition = Vector3.one*1000;
			
			}
			
			
		}
		
	}
	
	public void set_speed(int s){

		// Sets both values so the next state change does not restore the old speed.
		default_speed = s;
		speed = s;
	}
	
	
	void FixedUpdate () {
		
		if (state != -1){
		
		if(state != old_state){
			
			if(turn_off_SR_when_too_small){
				
				
				foreach(SpriteRenderer s in transform.GetComponentsInChildren<SpriteRenderer>()){
					
						s.enabled = true;
				}
				
			}
			
			if (move_away_when_too_small){
				
				
				
			transform.localPosition = default_pos;
			
			}
			
			
			
			
			old_state = state;
			// Undoes any acceleration from hide_faster_and_faster for the new state.
			speed = default_speed;
			
		}
		
		if (delayed_time > 0){
		
		// The delay is moved into the private counter and cleared, so it applies only once per
		// assignment.
		delayed_time2 = delayed_time;
		delayed_time = 0;
		}
		
		if (delayed_time2 > 0){
			delayed_time2--;
		}else{
		
		// Easing stops when the scale is within 0.01 of the target.
		if (Vector3.Distance(transform.localScale,list_of_scales[state]) > 0.01f){
			
			
			
			transform.localScale = ( transform.localScale*(speed) + list_of_scales[state])/(speed + 1);
			
			
			
			
			
			if (hide_faster_and_faster){
				
				// A lower weight makes each step move a larger share of the gap, so hiding speeds
				// up; 25 falls to about 0.01 after 100 steps.
				speed *= 0.925f;
				
			}
			
			
			
			
			if (transform.localScale.x < 0.02f){
				
				if(turn_off_SR_when_too_small){
				
					
					foreach(SpriteRenderer s in transform.GetComponentsInChildren<SpriteRenderer>()){
												s.enabled = false;
					}
				
				// Turns the script idle once the sprites are hidden.
				state = -1;
				
				}
			
				if(move_away_when_too_small){
					
					if (old_state == 0){
					
						transform.localPosition = Vector3.one*1000;
					}
				}
			}
		}
		}
		}
	}
}
