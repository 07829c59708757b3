/*
 * Pulls a rigidbody toward a centre point, which by default is the WORLD object's position. The
 * pull is either a constant-size force or a spring-like one scaled by distance. Nature balls also
 * get an extra outward push and a self-destruct countdown once BallClickButton.nature_count is 0
 * or move_out is set.
 */
using UnityEngine;

public class middleBallMagnet : MonoBehaviour {

 	public Vector3 pos = Vector3.zero;
 	
 	int destroy_timer = 300;
 	
 	public float inverse = 1;
 	
 	public bool nature;
 	
 	public bool linear_speed;
 	Vector2 a;
 	Vector3 b;
 	
 	public bool move_out;
 	
 	public int extra_speed;
 	
 	void Awake () {

		// A pos left at zero means no centre was assigned, so WORLD is looked up.
		if (pos == Vector3.zero){

 	pos = GameObject.Find("WORLD").transform.position;
	}
}

void FixedUpdate () {

	if (linear_speed){
		
		// Only x and y are kept, so the constant force of 10 × inverse stays in the plane; a
		// negative inverse pushes instead of pulls.
		a =	ALL.newVector2((pos - transform.position).x,(pos - transform.position).y).normalized;
		
		b = ALL.newVector3(a.x,a.y,0);
		
		GetComponent<Rigidbody>().AddForce(inverse*b*10);
		
		
	}else{
		
	
// Force grows with distance from pos, like a spring.
Vector3 push = -transform.position+pos;

	GetComponent<Rigidbody>().AddForce(inverse*push);
	
	
	}
	
	
	if (nature){
	
		
		
	if (BallClickButton.nature_count == 0 || move_out){
		
		// The extra force is along a weighted blend of the current position and pos, with weights
		// 80 + extra_speed and 1 over 81 + extra_speed.
		GetComponent<Rigidbody>().AddForce(inverse*8*(transform.position*(80+extra_speed)+pos)/(81+extra_speed));
		

	}else{
		
		
	
		// While nature balls remain and move_out is off, the countdown is held at 700. The ball is
		// destroyed about 699 steps after release, or after 300 steps if it was never held.
		destroy_timer = 700;
		
	}
	
	
	if (destroy_timer > 0){
		
		destroy_timer--;
		
		if (destroy_timer == 0){
			
		
			DestroyImmediate(gameObject);
		}
	}
	
	}
	
}
}
