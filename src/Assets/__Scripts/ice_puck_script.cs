/*
 * A tappable ice block that jitters when tapped, dies after enough taps, and can be swiped away
 * from the screen centre. It explodes when its life timer runs out. Update turns touches into taps
 * and swipes, Kliknutie handles the tap effects, and FixedUpdate applies movement, shaking and the
 * timeout. The static ice_on_scene_counter goes up in Awake and down in explode, so it tracks how
 * many blocks are alive.
 */
using UnityEngine;

public class ice_puck_script : MonoBehaviour {

	public float timer;
	
	RaycastHit hit;
	Color c;
	
	public GameObject explo;
	
	public	float zemetrasenie_timer;
	
	public int health = 35;
	
	public int tap_count;
	/// <summary>
	/// Incremented for each block in Awake and decremented in explode.
	/// </summary>
	public static int ice_on_scene_counter;
	
	public Vector3 pos;
	Vector3 middle_pos;
	
	bool start;
	public Vector3 swipe_tap_pos = Vector3.zero;
	
	float angle1,angle2;
	
	
	public Vector3 away_vector = Vector3.zero;
	
	void Awake () {
		 Instantiate(explo,transform.position,transform.rotation);
		
		// Rest position that the shake jitters around and returns to.
		pos = transform.position;
		// Screen centre in pixels; swipe distances and angles are measured from it.
		middle_pos = ALL.newVector3(Screen.width / 2, Screen.height / 2 , 0);
		
		ice_on_scene_counter++;
		
		
	}

	
	void Update () {
		
		 foreach(Touch t in Input.touches){
		
			if (t.phase == TouchPhase.Began){
				
				// The ray is cast at the position SystemZaznamenaniKliknutia reports, not at the
				// touch itself.
				Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
				if (hit.collider != null && hit.collider.gameObject ==  gameObject){
					
					// Arms swipe detection; only a touch that began on this block can lead to a
					// swipe.
					start = true;
					Kliknutie();
					
				}
			
			}
			
			if (t.phase == TouchPhase.Moved && start){
				
				
				Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
				if (hit.collider != null && hit.collider.gameObject ==  gameObject){
					
					// A zero swipe_tap_pos means no swipe anchor yet, so the first qualifying move
					// records it along with its angle around the centre.
					if (swipe_tap_pos == Vector3.zero){
						swipe_tap_pos = Input.mousePosition;
						
						angle1 = Mathf.Atan2(swipe_tap_pos.y - middle_pos.y, swipe_tap_pos.x - middle_pos.x) * Mathf.Rad2Deg;
					}
					
					angle2 = Mathf.Atan2(Input.mousePosition.y - middle_pos.y, Input.mousePosition.x - middle_pos.x) * Mathf.Rad2Deg;
					
					// A swipe counts when the pointer has moved more than 20 px farther from the
					// centre than the anchor and the two angles differ by under 15°. For example,
					// an anchor 100 px out needs the pointer beyond 120 px within that cone.
					if (Vector3.Distance(middle_pos,swipe_tap_pos) < Vector3.Distance(middle_pos,Input.mousePosition) - 20 && Mathf.Abs(Mathf.DeltaAngle(angle1,angle2)) < 15){
					
					Instantiate(explo,transform.position,transform.rotation);
					
					
					// The screen-space direction away from the centre is added to the world
					// position at 0.2 units per physics step.
					away_vector = (Input.mousePosition - middle_pos).normalized * 0.2f;
					
					
					// Stops the shake so that its final snap back to pos does not pull the block
					// off its outward path.
					zemetrasenie_timer = 0;
					
					start = false;
					// Clears the anchor and the arm flag so a new swipe has to start from a fresh
					// tap.
					swipe_tap_pos = Vector3.zero;
					
					}
				
				}
			
			}
		
		}
		
	}
	
	public void Kliknutie(){
		
		health--;
		
		// Starts a 40-step shake.
		zemetrasenie_timer = 40;
	tap_count++;
	// Every 8th tap shows the swipe hint.
	if (tap_count % 8 == 0){
		Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV("Swipe it away..");
		}
		
 
	}
	
	void FixedUpdate(){
		timer++;
		// The block dies after 3000 steps or once health drops to 0 or below.
		if(timer > 3000 || health <= 0){
			explode();
		}else{
			
			if (away_vector != Vector3.zero){
				
				transform.position += away_vector;
				
				
				// While the block is moving, the timer gains 16 per step, so it explodes within
				// about 188 steps.
				timer += 15;
				
			}
			
			if (zemetrasenie_timer > 0){
				zemetrasenie_timer--;
				
				// The block is repositioned every 4th step, with offsets of up to ±0.035 on x and
				// y around pos.
				if (zemetrasenie_timer%4 == 0){
					
					transform.position = pos + ALL.newVector3(Random.Range(-0.035f,0.035f),Random.Range(-0.035f,0.035f),0);
					
				}
				
				if (zemetrasenie_timer == 0){
					transform.position = pos;
				}
				
				
			}
		}
		
	}
	
	public void explode(){
		
		ice_on_scene_counter--;
		
			 Instantiate(explo,transform.position,transform.rotation);
		// DestroyImmediate removes the object at once, so nothing after this call in the same step
		// acts on it.
		DestroyImmediate(gameObject);
	}
}
