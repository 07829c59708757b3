/*
 * Floats a TextMesh up and fades its alpha each physics step, then destroys it once it is nearly
 * clear; a shared count of live counted instances makes the fade faster as more pile up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpAndFade : MonoBehaviour {
	private Color c;
	private TextMesh tm;
	public static int pocet = 0;
	public bool ignore_pocet;
	public float move_up = 0.028f;

	private bool exists = true;
	public float alpha_multiply = 1;

	void Start () {
		c = GetComponent<TextMesh>().color;
		// Alpha starts above 1: with alpha_multiply 1 and at most 10 counted, it drops 0.022 per
		// step, so (2.15 - 0.02) / 0.022 gives about 97 steps before removal.
		c.a = 2.15f;
		tm = GetComponent<TextMesh> ();
		ignore_pocet = GameEngine.ignore_UpAndFade_pocet;
		if (!ignore_pocet) {
			pocet++;
		}
	}

	void FixedUpdate () {
		if (exists) {
			// With more than 30 counted, one step drops alpha by at least 20, so the text goes at
			// once.
			if (pocet > 30)
				c.a -= 20 * alpha_multiply;
			else if (pocet > 20)
				c.a -= 2.2f * alpha_multiply;
			else if (pocet > 10)
				c.a -= 0.22f * alpha_multiply;
			transform.position += ALL.newVector3 (0, move_up, 0);
			c.a -= 0.022f * alpha_multiply;
			tm.color = c;
			if (c.a <= 0.02f) {
				if (!ignore_pocet) {
					pocet--;
				}
				Destroy (gameObject);
			}
		}
	}

	void OnDestroy () { // destroyed before its fade ended (a scene load, its parent destroyed): counted out here
		if (c.a > 0.02f && !ignore_pocet) {
			pocet--;
		}
	}
}
