/*
 * A tappable object that spawns the explo prefab when it appears and again when it goes. Each
 * touch that raycasts onto it costs one health and starts a shake around the position saved in
 * Awake. FixedUpdate ages the object and calls explode on timeout or zero health.
 */
using UnityEngine;
using System;

public class chocolate_script : MonoBehaviour {

	private RaycastHit hit;
	private Color c;

	public GameObject explo;
	public float zemetrasenie_timer = 0;
	public float timer = 0;
	public int tap_count = 0;

	public int health = 35;
	/// <summary>
	/// Raised in Awake and lowered in explode, so it counts instances created but not yet exploded.
	/// </summary>
	public static int chocolate_on_scene_counter = 0;

	public Vector3 away_vector = Vector3.zero;

	public Vector3 pos;

	private float angle1 = 0; // vyuziva sa iba pri swipe na ostrove
	private float angle2 = 0;
	public Vector3 swipe_tap_pos = Vector3.zero; // posledna pozicia prstu ked zacal swipovat
	public static int swiping0 = 0;
	public static int swiping1 = 0;

	void Awake(){
		GameObject.Instantiate(explo, this.transform.position, this.transform.rotation);
		pos = transform.localPosition;
		chocolate_script.chocolate_on_scene_counter ++;
	}

	void Update(){
		// Every live instance runs this, so with three instances the shared counters drop by three
		// per frame.
		if(chocolate_script.swiping0 > 0){
			chocolate_script.swiping0 --;
		}
		if(chocolate_script.swiping1 > 0){
			chocolate_script.swiping1 --;
		}

		foreach (Touch touch in Input.touches) {

			if(touch.phase == TouchPhase.Began){
				Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
				if(hit.collider != null)
				if(hit.collider.gameObject == this.gameObject)
				{
					Kliknutie();
				}
			}
		}
	}

	public void Kliknutie(){
		health --;
		zemetrasenie_timer = 40;
		this.tap_count++;
		// The hint shows on taps 10, 20 and 30; with health 35 the object explodes on the step
		// after the 35th tap.
		if(this.tap_count % 10 == 0){
			Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV("Rotate to unchain");
		}
	}

	void FixedUpdate(){

		timer ++;
		if(timer > 3000 || health <= 0){
			explode();
			// Returning keeps the rest of the step from touching the destroyed object.
			return;
		}

		if(away_vector != Vector3.zero){
			transform.position += away_vector;
			// Moving objects age 16 per step, so they explode after 188 steps (3000 / 16 = 187.5).
			timer += 15;
		}

		if(zemetrasenie_timer > 0){
			zemetrasenie_timer --;
			// A new offset of up to 0.02 in x and y is drawn every 4th tick, and the tick at 0
			// puts the object back on pos.
			if(zemetrasenie_timer % 4 == 0){
				transform.localPosition = pos + ALL.newVector3(UnityEngine.Random.Range(-0.02f,0.02f), UnityEngine.Random.Range(-0.02f,0.02f), 0);
			}
			if(zemetrasenie_timer == 0){
				transform.localPosition = pos;
			}
		}
	}

	public void explode(){
		chocolate_script.chocolate_on_scene_counter --;
		GameObject.Instantiate(explo, this.transform.position, this.transform.rotation);
		GameObject.DestroyImmediate(this.gameObject);
	}
}
