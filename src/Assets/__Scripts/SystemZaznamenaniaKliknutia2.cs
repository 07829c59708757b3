/*
 * Each frame, publishes static press flags (started, held, released) and the press position, which
 * is zero when no press is active. It also holds the release position of a quick press for the
 * single frame of release.
 */
using UnityEngine;

public class SystemZaznamenaniaKliknutia2 : MonoBehaviour {

	public static bool klik_first, klik_down, klik_up;
	public static Vector2 myPosition;

	public static Vector2 click_down_and_up_fast;
	public static int click_down_and_up_fast_timer;

	void Update () {
		klik_first = SystemZaznamenaniKliknutia.isCurrentClickClicked();
		klik_down = Input.GetMouseButton(0) || Input.touches.Length > 0 && Input.touches[0].phase != TouchPhase.Ended;
		klik_up = Input.GetMouseButtonUp(0) || Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended;

		if (klik_first || klik_down || klik_up){
			myPosition = SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii();
		}else{
			myPosition = Vector2.zero;
		}

		// press released within 15 frames = fast click
		if (klik_first){
			// The timer drops each frame, including the press frame, so a release counts as quick
			// only up to 14 frames after the press frame.
			click_down_and_up_fast_timer = 15;
		}
		if (klik_up && click_down_and_up_fast_timer > 0){
			click_down_and_up_fast = myPosition;
		}else{
			click_down_and_up_fast = Vector2.zero;
		}
		if (click_down_and_up_fast_timer > 0){
			click_down_and_up_fast_timer--;
		}
	}
}
