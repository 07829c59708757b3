/*
 * Slides a sprite along a line segment in its parent's space and fades it near the end of each
 * pass. Start builds the two endpoints from the object's z rotation and the sibling path's x
 * scale. FixedUpdate moves toward endpoint 0, snaps back to endpoint 1 on arrival, and drives the
 * color_by_state alpha.
 */
using System.Collections.Generic;
using UnityEngine;

public class nebula_sipky_autoGoTo : MonoBehaviour {

	
	public int speed = 100;
	
	List<Vector3> list_of_pos;
	int state;
	
	float max_distance;
	
	void Start () {
		list_of_pos = new List<Vector3>();
		
		
		
		// Endpoint 0 is 0.7 × the path's x scale along (sin z, −cos z). At z = 0 with scale 10, it
		// is 7 units below the start position.
		list_of_pos.Add( ALL.newVector3(transform.localPosition.x + Mathf.Sin((transform.eulerAngles.z)/180*Mathf.PI) * transform.parent.Find("path").transform.localScale.x * 0.7f,transform.localPosition.y - Mathf.Cos((transform.eulerAngles.z)/180*Mathf.PI) * transform.parent.Find("path").transform.localScale.x * 0.7f, transform.localPosition.z));
		
		// Endpoint 1 is the mirror point on the other side, so the segment is 1.4 × the path scale
		// long and centred on the start.
		list_of_pos.Add( ALL.newVector3(transform.localPosition.x - Mathf.Sin((transform.eulerAngles.z)/180*Mathf.PI) * transform.parent.Find("path").transform.localScale.x * 0.7f,transform.localPosition.y + Mathf.Cos((transform.eulerAngles.z)/180*Mathf.PI) * transform.parent.Find("path").transform.localScale.x * 0.7f, transform.localPosition.z));
		
		max_distance = (Vector3.Distance(list_of_pos[0],list_of_pos[1]));
	}
	
	void FixedUpdate () {
		
		// Moves a fixed 1/speed units per step, so 0.01 units with the default 100.
		transform.localPosition += -(transform.localPosition - list_of_pos[state]).normalized/speed;
		
		
		// Arrival is within 1% of the segment length; the sprite then jumps to endpoint 1 and
		// repeats the pass.
		if (Vector3.Distance(transform.localPosition,list_of_pos[state]) < max_distance*0.01f){
			
			state = 0;
			
			
			
			transform.localPosition = list_of_pos[1];
			
		}
		
		// Within 20% of the target, alpha shrinks by 10% per step. Beyond 70%, it grows by 10% per
		// step up to 1, and in between it is left alone.
		if (Vector3.Distance(transform.localPosition,list_of_pos[state]) < max_distance*0.2f){
			
			GetComponent<color_by_state>().alpha_multipier *= 0.9f;
			
			GetComponent<color_by_state>().color_change_pending = true;
			
			
		}else{ if (Vector3.Distance(transform.localPosition,list_of_pos[state]) > 0.7f*max_distance){
			GetComponent<color_by_state>().alpha_multipier *= 1.1f;
			
			GetComponent<color_by_state>().color_change_pending = true;
			
			if (GetComponent<color_by_state>().alpha_multipier > 1){
				
				GetComponent<color_by_state>().alpha_multipier = 1f;
			}
		}}
	}
}
