/*
 * Once Button.min_time_to_press_any_button_again reaches 0, shows the continue prompt, untags
 * itself, and reloads the parent's sprite list. It then removes this component so all of this runs
 * only once.
 */
using UnityEngine;

public class show_TapToContinue : MonoBehaviour {

	
	void Start () {
	
	}
	
	void Update () {
		
		if (Button.min_time_to_press_any_button_again == 0){
			
			GetComponent<TextMesh>().text = "Tap to Continue..";
			
			gameObject.tag = "Untagged";
			
			transform.parent.GetComponent<colorGoTo_all_sprites_inside>().reload_list(false);
			
			
			Destroy(this);
			
		}
	
}
}
