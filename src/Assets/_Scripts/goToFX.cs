/*
 * Plays a sprite effect that grows and brightens, holds, then shrinks and fades while drifting by
 * addPos. Between runs it rolls once every ALL.fps fixed steps, with a chance of 1 /
 * jeden_fx_kazdych_cca_sekund, to start itself. start_FX resets timer and pushes counter negative,
 * so nothing runs, the effect included, until counter climbs back above 0.
 */
using UnityEngine;

public class goToFX : MonoBehaviour {

	public int counter = 0;

	public float jeden_fx_kazdych_cca_sekund = 10;
	int minimum_sekund_od_posledneho_prehratia = 5;		// koli tomu aby sa efekt opakoval po prave dobehnutom zaciatku

	private float sanca_na_fx_tick_kazdu_sekundu;

	public int state = 0;
	public float timer = -1;
	public float timer_max = 400;

	public float speed = 50;

	public bool goto_linear = false;
	public bool goto_exponential = true;

	public float max_alpha = 1;

	SpriteRenderer sr;
	Color col;

	public Vector3 addPos;

	Vector3 defaultPos;
	Vector3 defaultScale;

	void Awake(){
		sr = GetComponent<SpriteRenderer>();
		sr.enabled = false;
		col = sr.color;

		defaultPos = this.transform.localPosition;
		defaultScale = this.transform.localScale;

		// With 10 the chance is 0.1, so a roll succeeds when Random.Range(0, 100000) is below
		// 10000.
		sanca_na_fx_tick_kazdu_sekundu = 1 / jeden_fx_kazdych_cca_sekund;
	}

	public void start_FX(){
		timer = 0;
		// With the default of 5, this waits 5 * ALL.fps fixed steps before the effect plays and
		// before the next roll.
		counter = -minimum_sekund_od_posledneho_prehratia * ALL.fps;
	}

	void FixedUpdate(){

		counter ++;
		if(counter > 0){

			// zabranuji hromadnemu zaciatku efektu u vsetkych mien naraz
			if(timer != -1){
				
				if(timer == 0){
					this.transform.localPosition = defaultPos;
					sr.color = ALL.COLOR_WHITE_EMPTY;
					sr.enabled = true;
					this.transform.localScale = Vector3.zero;
				}

				// With timer_max 400, steps 0 to 199 fade in and grow, 200 to 300 change nothing
				// here, and 301 to 399 fade out and shrink.
				if(timer / timer_max < 0.5f){
					col = (sr.color * (1.0f * speed) + Color.white) / (1+speed);
					col.a += 0.01f;
					if(col.a > max_alpha){
						col.a = max_alpha;
					}
					sr.color = col;

					this.transform.localScale = (this.transform.localScale * (1.0f*speed) + defaultScale) / (1+speed);

					if(goto_exponential){
						this.transform.localPosition = (this.transform.localPosition * (1.0f*speed) + (defaultPos+(addPos/2)) ) / (1+speed);
					}

				}else if(timer / timer_max > 0.75f){
					col = (sr.color * (1.0f*speed) + ALL.COLOR_WHITE_EMPTY) / (1+speed);

					col.a -= 0.01f;
					sr.color = col;

					this.transform.localScale = (this.transform.localScale * (1.0f*speed) + (Vector3.zero)) / (1+speed);

					if(goto_exponential){
						this.transform.localPosition = (this.transform.localPosition * (1.0f*speed) + (defaultPos+addPos) ) / (1+speed);
					}
				}

				if(goto_linear){
					this.transform.localPosition = defaultPos + ALL.newVector3(addPos.x * (timer / timer_max), addPos.y * (timer / timer_max), 0 );
				}

				timer ++;
				if(timer >= timer_max){
					timer = -1;
					sr.enabled = false;
				}

			}else{
				// pocitam pravdepodobnost zaciatku efektu pre kazdy jeden frame

				if(counter % ALL.fps == 0){
					if(UnityEngine.Random.Range(0, 100000) < sanca_na_fx_tick_kazdu_sekundu * 100000 ){
						start_FX();
					}
				}
			}
		}



	}

}
