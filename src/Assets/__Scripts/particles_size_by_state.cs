/*
 * Eases the particle renderer's maxParticleSize toward the value at index state once the delay
 * steps have run out. Growth is about ten times slower than shrinking.
 */
using UnityEngine;

public class particles_size_by_state : MonoBehaviour {

	public int speed = 25;
	
	
	public int state;
	
	public int delay;
	
	public float[] list_of_pos;
	
	ParticleSystemRenderer ps;
	
	void Start () {
		ps = GetComponent<ParticleSystemRenderer>();
		
	}	
	
	
	void FixedUpdate () {
		
		if (delay > 0){
			
			delay--;
			
		}else{
		
		if (ps.maxParticleSize < list_of_pos[state]){
			
			// With speed 25, growing closes 1/251 of the gap per step.
			ps.maxParticleSize = ( ps.maxParticleSize*(speed * 10) + list_of_pos[state])/(speed*10 + 1);
			
			
		}else{
			
			// Shrinking closes 1/(speed+1) of the gap, or 1/26 with the default speed.
			ps.maxParticleSize = ( ps.maxParticleSize*(speed) + list_of_pos[state])/(speed + 1);
			
		}
		}
	}
}
