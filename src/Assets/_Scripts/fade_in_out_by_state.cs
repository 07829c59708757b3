/*
 * Fades a sprite or text alpha up while state is 1 and down while state is 0, holding at other
 * values, and hides the SpriteRenderer while alpha is 0. player_worldpart_info_state_timeout
 * starts a 250-step countdown that then switches state to 0.
 */
using UnityEngine;

public class fade_in_out_by_state : MonoBehaviour {

	SpriteRenderer sr;
	TextMesh tm;
	public Color c;

	public int state = -1;
	public float speed = 0.02f;
	public float multiply_fadeout = 1;

	int timeout = -1;

	void Awake(){
		refresh_renderer();
	}

	/// <summary>
	/// If both renderers exist, c ends up holding the TextMesh color, which each step then applies
	/// to both.
	/// </summary>
	public void refresh_renderer(){
		sr = this.GetComponent<SpriteRenderer>();
		tm = this.GetComponent<TextMesh>();

		if(sr != null){
			c = sr.color;
			c.a = 0;
			sr.color = c;
		}
		if(tm != null){
			c = tm.color;
			c.a = 0;
			tm.color = c;
		}

		if(c.a == 0){
			if(sr != null){
				sr.enabled = false;
			}
		}else{
			if(sr != null){
				sr.enabled = true;
			}
		}

	}

	void FixedUpdate(){

		if(c.a == 0){
			if(sr != null){
				sr.enabled = false;
			}
		}else{
			if(sr != null){
				sr.enabled = true;
			}
		}

		if(state == 1){
			// At speed 0.02 a full fade in takes 50 steps.
			c.a += speed;
			// ked dojde k 1 nech ostane na 1
			if(c.a > 1){
				c.a = 1;
			}
		}
		if(state == 0){	// fade off
			c.a -= speed * multiply_fadeout;
			// ked dojde k 0 nech ostane na 0
			if(c.a < 0){
				c.a = 0;
				if(c.a == 0){
					if(sr != null){
						sr.enabled = false;
					}
				}else{
					if(sr != null){
						sr.enabled = true;
					}
				}
			}
		}

		if(sr != null){
			sr.color = c;
		}
		if(tm != null){
			tm.color = c;
		}

		if(timeout > 0){
			timeout --;
			if(timeout == 0){
				state = 0;
			}
		}

	}

	public void player_worldpart_info_state_timeout(){
		timeout = 250;
	}

}
