/*
 * Moves WindZone_1 to the point under the pointer while a click is held over this object. When no
 * click is down, it is parked far away, so the wind only affects nearby particles during a press.
 */
using UnityEngine;

public class prst_vs_particles : MonoBehaviour {

	
	
	Ray ray;
	RaycastHit hit;
	
	void Awake () {
		GameObject.Find("WindZone_1").transform.position = ALL.newVector3(1500,0,0);
		
	}
	
	void Update () {
		
		
		if (SystemZaznamenaniaKliknutia2.klik_first){
			
			
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray, out hit);
			
			
			// A click that misses this object leaves the wind zone where it was.
			if (hit.collider != null && hit.collider.gameObject == gameObject){
				
				
				GameObject.Find("WindZone_1").transform.position = hit.point;
				
			}
		}else{
		
					GameObject.Find("WindZone_1").transform.position = ALL.newVector3(0,0,1500);
		}
		
		
	}
}
