/*
 * Records a press that starts on this object's collider. On release, it moves the solar-system
 * planets one step if the horizontal drag is longer than a tenth of the screen width (integer
 * division: 108 px at 1080). Leftward drags pass 1, rightward drags -1.
 */
using UnityEngine;

public class swipe_worlds_in_solar_system : MonoBehaviour {

	Vector2 zaciatok = Vector2.zero;
	RaycastHit hit;

	void Update () {
		if (SystemZaznamenaniaKliknutia2.klik_first){
			if (Physics.Raycast(Camera.main.ScreenPointToRay(SystemZaznamenaniaKliknutia2.myPosition), out hit, 1000000) && hit.collider.gameObject == gameObject){
				zaciatok = SystemZaznamenaniaKliknutia2.myPosition;
			}
		}

		if (SystemZaznamenaniaKliknutia2.klik_up && zaciatok != Vector2.zero){
			float posun = SystemZaznamenaniaKliknutia2.myPosition.x - zaciatok.x;
			if (Mathf.Abs(posun) > Screen.width / 10){
				FindObjectOfType<Button>().solar_system_planets_move(posun < 0 ? 1 : -1); // swipe left: next planet
			}
			zaciatok = Vector2.zero;
		}
	}
}
