/*
 * Tappable event ball: static counters hold how many live balls carry each flag group, raised in
 * Start and lowered in gone when a ball pops or its timeToLive runs out. Each click whose raycast
 * hits this collider costs one health; at zero, pop spawns the reward money, can end a rainbow
 * event, and the last honey ball popping during event1 calls delay_honey_end.
 */
using UnityEngine;

public class BallClickButton : MonoBehaviour {

	public static int oblak_count, rainbow_count, nature_count, honey_count;

	public bool oblak, oblak_big, rainbow, honey, nature, nature_ruza;
	public bool should_end_event;

	public int health = 1;
	public int timeToLive = -1; // -1: stays till popped
	public int reward = 25;
	public GameObject explo_prefab;

	RaycastHit hit;

	void Start () { // flags may be set right after Instantiate (create_microBONUS_RAINBOW)
		if (oblak || oblak_big) oblak_count++;
		if (rainbow) rainbow_count++;
		if (nature || nature_ruza) nature_count++;
		if (honey) honey_count++;
	}

	void gone () {
		if (oblak || oblak_big) oblak_count--;
		if (rainbow) rainbow_count--;
		if (nature || nature_ruza) nature_count--;
		if (honey) honey_count--;
	}

	void Update () {
		if (SystemZaznamenaniKliknutia.isCurrentClickClicked()){
			Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii()), out hit, 1000000);
			if (hit.collider != null && hit.collider.gameObject == gameObject){
				health--;
				if (health == 0){
					pop();
				}
			}
		}
	}

	void pop () {
		if (explo_prefab != null){
			Instantiate(explo_prefab, transform.position, transform.rotation);
		}
		ALL.spawn_money(reward, transform.position);

		if (rainbow && should_end_event){
			GameEngine.end_event = true;
		}
		// The count drops before the check, so the last honey ball sees 1 become 0 and triggers
		// delay_honey_end.
		gone();
		if (honey && honey_count == 0 && GameEngine.prebiehajuci_event == "event1"){
			ALL.GAMEENGINE_LINK.delay_honey_end();
		}
		Destroy(gameObject);
	}

	void FixedUpdate () {
		// The check runs before the countdown, so timeToLive 600 is removed on the fixed tick
		// after it reaches 0, and -1 is never counted down.
		if (timeToLive == 0){
			gone();
			enabled = false;
			Destroy(gameObject);
		}
		if (timeToLive > 0){
			timeToLive--;
		}
	}
}
