/*
 * Resets the rating panel: the five star sprites are hidden but their colliders are enabled, the
 * antibutton collider is enabled, and both background sprites are hidden, with the bg_over4
 * collider disabled.
 */
using UnityEngine;

public class RATE_GAME_SCRIPT : MonoBehaviour {

	public static void set_default_visual () {
		for (int i = 1; i <= 5; i++){
			GameObject.Find ("star" + i).GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("star" + i).GetComponent<BoxCollider> ().enabled = true;
		}
		GameObject.Find ("antibutton").GetComponent<BoxCollider> ().enabled = true;

		GameObject.Find ("bg_under4").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("bg_over4").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("bg_over4").GetComponent<BoxCollider> ().enabled = false;
	}
}
