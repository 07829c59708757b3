/*
 * Reports a new press, and its screen position, from the first touch when any exists, otherwise
 * from the left mouse button.
 */
using UnityEngine;

public class SystemZaznamenaniKliknutia : MonoBehaviour {

	public static bool isCurrentClickClicked(){
		return Input.GetMouseButtonDown(0) || Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began;
	}

	public static Vector3 zaznamenanyKlikNaNejakejPozicii(){
		if (Input.touches.Length > 0){
			return Input.touches[0].position;
		}
		return Input.mousePosition;
	}
}
