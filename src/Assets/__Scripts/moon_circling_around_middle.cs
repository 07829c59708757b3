/*
 * A moon orbits by rotating its parent while its moon child stays upright. A tap shows GameEngine
 * text at the moon, and after 2400 steps it fades out. When it has fully faded, it also destroys
 * the big moon event object, then explodes. The static counter counts live moons.
 */
using UnityEngine;

public class moon_circling_around_middle : MonoBehaviour {

	public float timer;
	
	SpriteRenderer sr;
	RaycastHit hit;
	Color c;
	
	GameObject fd;
	
	public static int counter;
	
	Vector3 rot = ALL.newVector3(0,0,0.3f);
	public GameObject explo;
	
	
	void Awake () {
		fd = transform.Find("moon").gameObject;
		sr = fd.GetComponent<SpriteRenderer>();
		c = sr.color;
		
		Instantiate(explo,fd.transform.position,transform.rotation);
		counter++;
		
	}
	
	void Update () {
		
		 foreach(Touch t in Input.touches){
		
			if (t.phase == TouchPhase.Began){
			
				Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
				if (hit.collider != null && hit.collider.gameObject ==  gameObject){
				
				Kliknute();
				
				
			}
			}
		
		}
		
	}
	
	public void Kliknute(){
		
		
		// The moon's current world position, explo and 0.25 are passed to SHOW_TEXT.
		Camera.main.GetComponent<GameEngine>().SHOW_TEXT(fd.transform.position,explo,0.25f);
		
	}
	
	void FixedUpdate(){
			
			
		gameObject.transform.Rotate(rot);
		
		fd.transform.eulerAngles = Vector3.zero;
		
		timer++;
		
		if (timer > 2400){
			// Takes 50 steps from full alpha to invisible.
			c.a -= 0.02f;
			sr.color = c;
			
			if (c.a <= 0){
				// Removes the first object with this exact clone name, if one exists.
				DestroyImmediate(GameObject.Find("MicroEVENT_big_moon(Clone)"));	
				explode();
				
			}
		}
		
		
		
	}
	
	public void explode(){
		
		counter--;
		
		
			 Instantiate(explo,fd.transform.position,transform.rotation);
		DestroyImmediate(gameObject);
	}
}
