/*
 * Each physics step, clamps the x and y of the goTo2 target at the current state index into the
 * minx–maxx and miny–maxy rectangle.
 */
using UnityEngine;

public class pos_restraint : MonoBehaviour {

	public float minx,miny,maxx,maxy;
	
	public goTo2 g;
	
	void FixedUpdate () {
		
		// Only the current target is clamped; entries at other indexes are left as they are.
		if (g.list_of_pos[g.state].x < minx){
			
			g.list_of_pos[g.state].x = minx;
			
		}
		
		if (g.list_of_pos[g.state].y < miny){
			
			g.list_of_pos[g.state].y = miny;
			
		}
		
		
		if (g.list_of_pos[g.state].x > maxx){
			
			g.list_of_pos[g.state].x = maxx;
			
		}
		
		if (g.list_of_pos[g.state].y > maxy){
			
			g.list_of_pos[g.state].y = maxy;
			
		}
		
		
	}
}
