/*
 * Each FixedUpdate, while the static xenabled flag is set, this eases the object's local scale
 * toward a target. Warp-out or the second attack zoom shrink it toward zero, and attack zoom grows
 * it. Otherwise the largest on-screen extent of bg_1..bg_6 is held near 3 by nudging goto_scale.
 * zoom_na_item and end_zoom record the focused item index, which tightens that fit, and set or
 * clear an offset on the WORLD child's goTo2 component.
 */
using UnityEngine;
using UnityEngine.UI;

public class WORLD_auto_sizer : MonoBehaviour {
	public Vector3 default_scale;
	public Vector3 goto_scale;
	public int _zoom_na_item = -1;
	float _item_zoom_konstanta = 1.2f;
	public Vector3 default_boundsize = ALL.newVector3 (3f, 3f, 0f);
	public static bool xenabled;
	public float oddialenie;

	public static float oddialenie_mid_item_multiply = 1;

	public int out_item;
	public bool warp_out;
	public bool solar_system;
	public bool attack_zoom;
	bool attack_zoom_old;
	public bool attack_zoom_2;
	public bool move_away_when_too_small;

	float max1, max2, max3;

	// Use this for initialization
	void Start () {
		default_scale = transform.localScale;
		goto_scale = default_scale;
	}

	/// <summary>
	/// Each later phase check overrides the earlier one, so a stored "Faza hry" of 2 gives 0.6 and
	/// a negative phase leaves 0. A last clicked world part of 12 overrides everything with 1.65.
	/// </summary>
	public void set_shields_automaticaly () {
		oddialenie = 0;
		if (PlayerPrefs.GetInt ("Faza hry") >= 0) {
			oddialenie = 0.4f;
		}
		if (PlayerPrefs.GetInt ("Faza hry") >= 1) {
			oddialenie = 0.5f;
		}
		if (PlayerPrefs.GetInt ("Faza hry") >= 2) {
			oddialenie = 0.6f;
		}
		if (PlayerPrefs.GetInt ("Faza hry") >= 3) {
			oddialenie = 0.7f;
		}
		if (Button.index_of_last_clicked_worldpart == 12) {
			oddialenie = 1.65f;
		}
	}

	void FixedUpdate () {
		if (xenabled) {
			if (warp_out || attack_zoom_2) {
				// Moves one eighteenth of the way to zero per step, so the scale decays
				// geometrically rather than reaching zero at once.
				transform.localScale = (transform.localScale * 17 + Vector3.zero) / 18;
			} else if (attack_zoom && transform.localScale.x < 3f) {
				// Equals adding 0.04 per axis per step (10/250), which is linear growth until x
				// reaches 3.
				transform.localScale = (transform.localScale * 250 + Vector3.one * 10f) / 250;
			} else {
				if (solar_system) {
					oddialenie = 1.75f;
				}

				max1 = 0;
				max2 = 0;
				max3 = 0;
				// Renderer bounds are in world space, so these sizes already include the current
				// scale.
				for (int i = 1; i < 7; i++) {
					max1 = Mathf.Max (max1, transform.Find ("WORLD").Find ("bg_" + i).GetComponent <Renderer> ().bounds.size.x);
					max2 = Mathf.Max (max2, transform.Find ("WORLD").Find ("bg_" + i).GetComponent <Renderer> ().bounds.size.y);
				}
				// Example: a largest extent of 2.6 plus a margin of 0.5 times a multiplier of 1
				// gives 3.1.
				max3 = Mathf.Max (max1, max2) + oddialenie * oddialenie_mid_item_multiply;
				if (ShieldManager.shields_are_visible) {
					max3 *= 1.25f;
				}

				if (_zoom_na_item != -1 && _zoom_na_item != 12) {
					max3 *= 0.825f;
				}

				// The 2.85 to 3.15 dead band keeps the target from oscillating. Outside it, the
				// target changes 1.5% per step.
				if (max3 > 3.15f) {
					goto_scale *= 0.985f;
				}
				if (max3 < 2.85f) {
					goto_scale *= 1.015f;
				}
				if (Vector3.Distance (transform.localScale, goto_scale) > 0.01f) {
					// Closes 1/11 of the remaining gap per step and stops once within 0.01.
					transform.localScale = (transform.localScale * 10f + goto_scale) / 11;
				}
			}
			if (move_away_when_too_small) {
				if (transform.localScale.x < 0.001f) {
					transform.position = ALL.newVector3 (-11000, 0, 0);// away - no shieldpart could be touched then etc.
				} else {
					if (Mathf.Abs (transform.position.x) > 10000f) {
						transform.position = ALL.newVector3 (0, 0.5f, 0);// back - shieldparts could be touched as regular
					}
				}
			}
		}
	}

	public void zoom_na_item (int index) {
		_zoom_na_item = index;

		Vector3 jej = GameObject.Find ("WORLD").transform.localPosition;
		Vector3 item = GameObject.Find ("bg_" + (index % 6 + 1)).transform.localPosition;
		Vector3 itempl = GameObject.Find ("bg_" + (index + 1) + "_placement").transform.localPosition;
		Vector3 jejs = GameObject.Find ("WORLD").transform.localScale;
		Vector3 items = GameObject.Find ("bg_" + (index % 6 + 1)).transform.localScale;
		Vector3 itempls = GameObject.Find ("bg_" + (index + 1) + "_placement").transform.localScale;
		Vector3 jej22 = GameObject.Find ("WORLD").transform.position;
		Vector3 item2 = GameObject.Find ("bg_" + (index % 6 + 1)).transform.position;
		Vector3 itempl2 = GameObject.Find ("bg_" + (index + 1) + "_placement").transform.position;
		Vector3 jejsprit = GameObject.Find ("WORLD_MAIN").transform.localScale;

		// The offset is twice the world-space vector from the placement marker to WORLD, with z
		// dropped.
		transform.Find ("WORLD").GetComponent <goTo2> ().nastav_extra_posun (ALL.newVector3 (jej22.x - itempl2.x, jej22.y - itempl2.y, 0) * 2);
	}

	public void end_zoom() {
		_zoom_na_item = -1;
		// Resetting the index to -1 also removes the 0.825 tightening in FixedUpdate.
		transform.Find ("WORLD").GetComponent <goTo2> ().nastav_extra_posun (Vector3.zero);
	}
}
