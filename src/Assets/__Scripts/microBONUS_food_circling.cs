/*
 * A food bonus picks a random sprite and orbits by rotating its parent while its Food child stays
 * upright. Each tap shrinks it, and after 700 steps it fades out. Tapping past its health or
 * fading fully both end in explode, which decrements the static poc_global.
 */
using UnityEngine;

public class microBONUS_food_circling : MonoBehaviour {

	public float timer;
	
	SpriteRenderer sr;
	RaycastHit hit;
	Color c;
	
	GameObject fd;
	
	public float health = 2;
	
	/// <summary>
	/// Accumulates every instance's spin, 0.3 per step while rotation is enabled.
	/// </summary>
	public static float rot_global;
	public static int poc_global;
	
	
	Vector3 rot = ALL.newVector3(0,0,0.3f);
	public GameObject explo;
	
	
	int index_level;
	
	public Sprite[] food;
	
	public bool rotation_enabled = true;
	
	GameObject inner_obj;
	
	
	void Start () {
		fd = transform.Find("Food").gameObject;
		sr = fd.GetComponent<SpriteRenderer>();
		
		// The upper bound is exclusive, so any sprite in food can be chosen; an empty array would
		// fail on the next line.
		index_level = Random.Range(0,food.Length);
		
		sr.sprite = food[index_level];
		
		c = sr.color;
		
		// The same Food child as fd, so both references point at one object.
		inner_obj = transform.Find("Food").gameObject;
		
		Instantiate(explo,fd.transform.position,transform.rotation);
		
	}
	
	void Update () {
		
		 foreach(Touch t in Input.touches){
		
			if (t.phase == TouchPhase.Began){
				
				
				Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
				if (hit.collider != null && hit.collider.gameObject ==  gameObject){
				
				jedloKliknute();
				
				
			}
			
			}
		
		}
		
	}
	
	public void jedloKliknute(){
		health--;
		
		// With health 2, the first tap shrinks it to 0.8 scale, the second to 0.64, and the third
		// makes health -1 and explodes it.
		if ( health >= 0){
			
			if (inner_obj != null){
			
			}
			
		}else{
				
			explode();
			// Returns so that the destroyed object's child is not rescaled.
			return;
			
			
		}
		
		inner_obj.transform.localScale *= 0.8f;
		
	}
	
	void FixedUpdate(){
			
			
		
		timer++;
		
		if(rotation_enabled){
			gameObject.transform.Rotate(rot);
			rot_global += rot.z;
			// Undoes the inherited rotation so the food sprite keeps facing upright while
			// orbiting.
			fd.transform.eulerAngles = Vector3.zero;
		}
		
		
		if (timer > 700){
			// From full alpha, fading takes 50 steps before explode.
			c.a -= 0.02f;
			sr.color = c;
			
			if (c.a <= 0){
				explode();
				
			}
		}
		
		
		
	}
	
	public void explode(){
			 Instantiate(explo,fd.transform.position,transform.rotation);
		poc_global--;
		
		DestroyImmediate(gameObject);
	}
}
