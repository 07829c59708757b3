/*
 * Eases this sprite's color toward color_to_go[state] whenever state changes, snapping to the
 * exact color once every channel is within 0.01.
 */
using UnityEngine;

public class color_by_state : MonoBehaviour {

	public int state = 0;
	public bool color_change_pending = false;

	public Color[] color_to_go;

	SpriteRenderer sr;
	Color c;

	public int speed = 0;
	/// <summary>
	/// Starting at -2 makes the first FixedUpdate see a change and blend toward the initial state.
	/// </summary>
	int state_old = -2;

	public float alpha_multipier = 1;

	void Awake(){
		sr = this.GetComponent<SpriteRenderer>();
		c = sr.color;
	}

	void FixedUpdate(){

		if(state != state_old){
			color_change_pending = true;
		}

		state_old = state;

		if(color_change_pending){

			// With speed 0 each channel jumps straight to the target; with speed 9 it closes a
			// tenth of the gap per step.
			c.r = (c.r * speed + color_to_go[state].r) / (1+speed);
			c.g = (c.g * speed + color_to_go[state].g) / (1+speed);
			c.b = (c.b * speed + color_to_go[state].b) / (1+speed);
			c.a = Mathf.Min((c.a * speed + color_to_go[state].a) / (1+speed), alpha_multipier);

			sr.color = c;

			if(Mathf.Abs(sr.color.a-color_to_go[state].a) < 0.01f && Mathf.Abs(sr.color.r-color_to_go[state].r) < 0.01f
				&& Mathf.Abs(sr.color.g-color_to_go[state].g) < 0.01f && Mathf.Abs(sr.color.b-color_to_go[state].b) < 0.01f){
				color_change_pending = false;
				sr.color = color_to_go[state];
			}

		}

	}

}
