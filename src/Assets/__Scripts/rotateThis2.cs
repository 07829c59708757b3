/*
 * Spins the object by a rotation that eases toward a target. Every counter_change_direction steps,
 * the target flips sign with 50% odds, and a sine wobble is added on z.
 */
using UnityEngine;

public class rotateThis2 : MonoBehaviour {

	public Vector3 rot;
	public Vector3 rot2;
	
	public int counter;
	
	int counter_change_direction2;
	
	
	public int speed = 20;
	public int counter_change_direction = 400;
	
	public float multi = 1;
	
	
	void Start () {
		counter_change_direction2 = counter_change_direction;
		rot2 = rot;
	}
	
	void FixedUpdate () {
		counter++;
		
		// Closes 1/(speed+1) of the gap to rot2 each step, so a flip reverses the spin gradually.
		rot = ((rot*speed + rot2)/(speed+1f));
		
		if (counter_change_direction2 > 0){
			counter_change_direction2--;
			
			if (counter_change_direction2 == 0){
				counter_change_direction2 = counter_change_direction;
				
				
				if (Random.Range(0,100) < 50){
				
				rot2 = rot2 * -1;
				
				}
			}
			
			
			
		}
		
		
		// The integer counter is read as radians, so the wobble jumps irregularly within ±multi.
		rot += 	ALL.newVector3(0,0,Mathf.Sin(counter)*multi);
		
		transform.Rotate(rot);
	}
}
