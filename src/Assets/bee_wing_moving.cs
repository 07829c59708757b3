/*
 * Flaps the object around z on a 12-tick cycle, scaled by smer: it aims for -70 degrees at tick 3,
 * rest at 6, +70 at 9 and rest at 0.
 */
using UnityEngine;

public class bee_wing_moving : MonoBehaviour {
	
	public float smer = 1f;
	private Vector3 vec;
	private Vector3 vec_default;
	private int timer;

	private void Start () {
		vec_default = this.transform.localRotation.eulerAngles;
		vec = this.transform.localRotation.eulerAngles;
	}
	
	private void FixedUpdate () {
		timer++;
		
		if (timer %12 == 3){
			
		vec = vec_default + (smer*ALL.newVector3(0,0,-70));
			
		} else if (timer %12 == 9){
			
			vec = vec_default + (smer*ALL.newVector3(0,0,70));
			
			
		} else if (timer %12 == 0  ||  timer %12 == 6 ){
			
			vec = vec_default ;
			
		}
		
		// Each tick moves a quarter of the way from the current angles toward the target.
		this.transform.localRotation = Quaternion.Euler((vec+ this.transform.localRotation.eulerAngles*3)/4 );
		
	}
}
