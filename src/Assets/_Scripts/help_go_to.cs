/*
 * A hint sprite that points at a target and then fades away, driven by state. Start picks the
 * nearest of a fixed set of named objects for the first link flag that is set. FixedUpdate then
 * steps through states 1 to 6: it approaches the target or pos1, shrinks and greys while showing
 * text, and grows back to white. It then waits 5 steps, fades out through SpriteColorGoTo while
 * easing to pos2, and destroys itself. A missing target, or one whose fall component is enabled,
 * sends it straight to the fade.
 */
using UnityEngine;

public class help_go_to : MonoBehaviour {

	SpriteColorGoTo cgt;

	public Vector3 pos1, pos2; // odkial-kam
	public Transform pos_target;
	public string pos_target2;

	public int state = 0;

	Vector3 saved_scale;
	int timer = 0, timer2 = 0;

	public string text;

	public bool skip_last_two_steps = false;

	public bool link_to_nearest_asteroid, link_to_nearest_trava_asteroid, link_to_nearest_money_asteroid, link_to_nearest_diamond_asteroid;

	public int speed = 0;

	void Start(){

		cgt = GetComponent<SpriteColorGoTo>();

		saved_scale = transform.localScale;

		// Only the first flag set in this chain is searched; with none set, pos_target stays null
		// and pos_target2 keeps its inspector value.
		pos_target = null;
		if(link_to_nearest_asteroid){
			float dist = 50000;
			for(int i = 1; i <= 6; i++){
				if(GameObject.Find("Asteroid_" + i)!=null)
				if(Vector3.Distance(GameObject.Find("Asteroid_" + i).transform.position, transform.position) < dist){
					pos_target = GameObject.Find("Asteroid_" + i).transform;
					dist = Vector3.Distance(GameObject.Find("Asteroid_" + i).transform.position, transform.position);
				}
			}
			// A non-empty placeholder makes FixedUpdate fade the hint out when no target was
			// found; a found target replaces it with its name.
			pos_target2 = "nieco tu musi byt";
		}else if(link_to_nearest_trava_asteroid){
			float dist = 50000;
			for(int i = 1; i <= 3; i++){
				if(GameObject.Find("Trava_" + i)!=null)
				if(Vector3.Distance(GameObject.Find("Trava_" + i).transform.position, transform.position) < dist){
					pos_target = GameObject.Find("Trava_" + i).transform;
					dist = Vector3.Distance(GameObject.Find("Trava_" + i).transform.position, transform.position);
				}
			}
			pos_target2 = "nieco tu musi byt";
		}else if(link_to_nearest_money_asteroid){
			float dist = 50000;
			for(int i = 1; i <= 2; i++){
				if(GameObject.Find("Gold_" + i)!=null)
				if(Vector3.Distance(GameObject.Find("Gold_" + i).transform.position, transform.position) < dist){
					pos_target = GameObject.Find("Gold_" + i).transform;
					dist = Vector3.Distance(GameObject.Find("Gold_" + i).transform.position, transform.position);
				}
			}
			pos_target2 = "nieco tu musi byt";
		}else if(link_to_nearest_diamond_asteroid){
			float dist = 50000;
			for(int i = 1; i <= 1; i++){
				if(GameObject.Find("Dia_" + i)!=null)
				if(Vector3.Distance(GameObject.Find("Dia_" + i).transform.position, transform.position) < dist){
					pos_target = GameObject.Find("Dia_" + i).transform;
					dist = Vector3.Distance(GameObject.Find("Dia_" + i).transform.position, transform.position);
				}
			}
			pos_target2 = "nieco tu musi byt";
		}

		if(pos_target != null){
			pos_target2 = pos_target.name;
		}
	}

	void FixedUpdate(){

		// Destroyed targets also compare equal to null, as Unity overrides ==; the state < 5 check
		// keeps this from pulling state back from 6.
		if(pos_target == null || 
			(link_to_nearest_asteroid && pos_target.GetComponent<AsteroidFallCollision>().enabled)
			 	|| (link_to_nearest_trava_asteroid && pos_target.GetComponent<TravaFallCollision>().enabled)
			 		 	|| (link_to_nearest_money_asteroid && pos_target.GetComponent<gold_and_dia_fall>().enabled)
			 		 		 	|| (link_to_nearest_diamond_asteroid && pos_target.GetComponent<gold_and_dia_fall>().enabled)
				){
			// pos_target2 can be empty only when no link flag is set, and then a null target does
			// not force the fade.
			if(pos_target2 != System.String.Empty){
				if(state < 5){
					state = 5;
				}
			}
		}

		if(state == 1){
			cgt.color_to_go = Color.white;
			if(pos_target != null){
				// Each step moves 1/(11+speed) of the way to the target's world x,y and then adds
				// a fixed offset; at speed 0 it settles 11 offsets past the target, about (0.47,
				// -0.72).
				transform.localPosition = ( transform.localPosition * (10+speed) + ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z) ) / (11+speed) + ALL.newVector3(0.043f, -0.065f, 0);
				if(Vector3.Distance(transform.position, ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z) ) < 1.4f){
					state = 2;
				}
			}else{
				transform.localPosition = ( transform.localPosition * (10+speed) + pos1 ) / (11+speed);
				if(Vector3.Distance(transform.localPosition, pos1) < 0.1f){
					state = 2;
				}
			}
		}else if(state == 2){

			if(pos_target != null){
				transform.localPosition = ( transform.localPosition * (10+speed) + ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z) ) / (11+speed) + ALL.newVector3(0.043f, -0.065f, 0);
			}

			transform.localScale = (transform.localScale * (10+speed) + (saved_scale*0.88f))/(11+speed);
			cgt.color_to_go = Color.grey;
			// In skip mode the scale is reset below on each step, so the 0.02 test passes only if
			// saved_scale.x is under about 0.17; otherwise the timer ends this state after about
			// 126 steps.
			if(Mathf.Abs(transform.localScale.x-saved_scale.x*0.88f) < 0.02f || timer > 125){
				state = 3;
				Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV_VPREDU(text, transform.position + ALL.newVector3(-0.5f, 1.5f, 0));

				if(skip_last_two_steps){
					state = 5;
					// pos2 becomes the current spot, so the fade in state 5 happens in place.
					pos2 = transform.localPosition;
				}

			}
			if(skip_last_two_steps){
				timer ++;
				transform.localScale = saved_scale;
				cgt.color_to_go = Color.white;
			}
		}else if(state == 3){

			if(pos_target != null){
				transform.localPosition = ( transform.localPosition * (10+speed) + ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z ) ) / (11+speed) + ALL.newVector3(0.043f, -0.065f, 0);
			}

			transform.localScale = (transform.localScale * (10+speed) + (saved_scale))/(11+speed);
			cgt.color_to_go = Color.white;
			if(Mathf.Abs(transform.localScale.x-saved_scale.x) < 0.01f){
				state = 4;
			}
		}else if(state == 4){

			if(pos_target != null){
				transform.localPosition = ( transform.localPosition * (10+speed) + ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z ) )  / (11+speed) + ALL.newVector3(0.043f, -0.065f, 0);
			}

			if(skip_last_two_steps){
				transform.localPosition = ( transform.localPosition * (10+speed) + pos2)/(11+speed);
			}else{
				timer2 ++;
				// Holds the full-size hint for 5 steps before fading.
				if(timer2 == 5){
					state = 5;
				}
			}
		}else if(state == 5){
			transform.localPosition = ( transform.localPosition * (10+speed) + pos2)/(11+speed);
			cgt.color_to_go = new Color(0,0,0, 0);

			if(skip_last_two_steps){
				cgt.speed = 10;
			}else{
				cgt.speed = 3;
			}

			// The colour change comes from SpriteColorGoTo; this step only waits until the alpha
			// drops under 0.01.
			if(GetComponent<SpriteRenderer>().color.a < 0.01f){
				state = 6;
			}
		}else if(state == 6){
			DestroyImmediate(this.gameObject);
		}else if(state == 0){
			// Before the sequence starts, skip mode keeps the hint on the target (or pos1), while
			// the normal mode parks it at pos2.
			if(skip_last_two_steps){

				if(pos_target != null){
					transform.localPosition = ( transform.localPosition * (10+speed) + ALL.newVector3(pos_target.position.x, pos_target.position.y, pos2.z ) ) / (11+speed) + ALL.newVector3(0.043f, -0.065f, 0);
				}else{
					transform.localPosition = ( transform.localPosition * (10+speed) + pos1)/(11+speed);

				}
			}else{
				transform.localPosition = ( transform.localPosition * (10+speed) + pos2)/(11+speed);
			}
		}
	}

}
