using UnityEngine;

public class BIG_BANG_INTRO : MonoBehaviour {

	public int odpocet = 300; // ticks the intro plays

	void FixedUpdate () {
		odpocet--;
		if (odpocet == 0){
			Destroy(gameObject);
		}
	}
}
