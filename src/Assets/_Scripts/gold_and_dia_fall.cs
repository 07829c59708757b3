/*
 * Once this object's local position is within 2.75 of a point half a unit below WORLD_MAIN, it
 * pays out. It bumps a PlayerPrefs counter, flags a reward sound, sets the WORLD shake time,
 * spawns a reward effect, tells GameEngine, clears the tutorial wait and destroys itself. The gold
 * and dia flags pick the counter, sound, effect and engine call, and only gold shows the +2500
 * text.
 */
using UnityEngine;

public class gold_and_dia_fall : MonoBehaviour {

	Vector3 center;
	float dist, dist2;
	int index;

	public bool gold = false;
	public bool dia = false;

	void Start(){
		center = ALL.newVector2(GameObject.Find("WORLD_MAIN").transform.position.x, GameObject.Find("WORLD_MAIN").transform.position.y-0.5f);
	}

	void FixedUpdate () {

		if(gold)
		if(Vector2.Distance(this.transform.localPosition, center) < 2.75f){

			// GetInt returns 0 for a missing key, so the first hit stores 1.
			PlayerPrefs.SetInt("gold_asteroid_falled_count", PlayerPrefs.GetInt("gold_asteroid_falled_count") + 1);


			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_money = true;
			
			GameObject.Find("WORLD").GetComponent<Zemetras>().time = 20;
			
			Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, transform.position, transform.rotation);

			Camera.main.GetComponent<GameEngine>().gold_asteroid(this.transform.position);
			ALL.GAMEENGINE_LINK.explo_bg_particles_affect(this.transform.position);
			
			TUTORIAL_MANAGER.wait_till_next_tutorial = 0;

			Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV_VPREDU("+ 2500", transform.position);
			
			Destroy(this.gameObject);
		}
		
		// If both flags are set, both blocks run in one step, as Destroy takes effect only at the
		// end of the frame.
		if(dia)
		if(Vector2.Distance(this.transform.localPosition, center) < 2.75f){

			PlayerPrefs.SetInt("dia_asteroid_falled_count", PlayerPrefs.GetInt("dia_asteroid_falled_count") + 1);

			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_dia = true;
			
			GameObject.Find("WORLD").GetComponent<Zemetras>().time = 20;
			
			Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, transform.rotation);
			
			Camera.main.GetComponent<GameEngine>().dia_asteroid(this.transform.position);
			ALL.GAMEENGINE_LINK.explo_bg_particles_affect(this.transform.position);
			
			TUTORIAL_MANAGER.wait_till_next_tutorial = 0;
			
			Destroy(this.gameObject);
		}

	}
}
