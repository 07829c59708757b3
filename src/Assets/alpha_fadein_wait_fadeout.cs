/*
 * Fades the sprite in by 0.015 per tick and holds it for time_max ticks. It then fades out by 0.01
 * per tick and destroys the parent once alpha reaches 0 or time passes -time_max.
 */
using UnityEngine;

public class alpha_fadein_wait_fadeout : MonoBehaviour {
	
	public int time_max = 250;
	private int time;
	
	private SpriteRenderer sr;
	private Color c;


 	private float goto_alpha = 1f;
	
	private void Awake(){
		time = time_max;
		sr = GetComponent<SpriteRenderer>();
		c = sr.color;
		
		c.a = 0f;
		sr.color = c;
	}
	
	private void FixedUpdate() {
		
		if (c.a < goto_alpha){
			c.a += 0.015f; 	
			if (c.a > 1f) { c.a = 1f; }
		}
		if (c.a > goto_alpha){
			c.a -= 0.01f; 	
			if (c.a < 0f) { c.a = 0f; }
		}
		sr.color = c;


		time--;

		if (time <= 0){
			goto_alpha = 0f;

			if (time < -time_max || c.a == 0f) {
				DestroyImmediate(gameObject.transform.parent.gameObject);
			}
			
		}

		
	}	
}
