/*
 * Validates a submitted player name and writes the result into the player_name_condition label.
 * The static player_name_is_ok flag then drives the enter button each physics step, enabling its
 * collider and setting its scale_by_state to 1 when the name is valid, or disabling it and setting
 * it to 0 when it is not.
 */
using UnityEngine;

public class player_name_zadavanie_check : MonoBehaviour {

	public static string player_name = "Player";
	
	public static bool player_name_is_ok = true;
	
	public void SubmitName(string arg){
		
		player_name_is_ok = true;
		
		// The name is stored even when it fails the length check; only the flag records validity.
		player_name = arg;
		
		// Accepted lengths are 3 to 9 characters inclusive.
		if (arg.Length < 3){
			
			player_name_is_ok = false;
			
			GameObject.Find("player_name_condition").GetComponent<TextMesh>().text = "Min 3 Characters";
		}else{
		if (arg.Length > 9){
			
			player_name_is_ok = false;
			
			GameObject.Find("player_name_condition").GetComponent<TextMesh>().text = "Max 9 Characters";
		}else{
		
		
		GameObject.Find("player_name_condition").GetComponent<TextMesh>().text = "Enter Your Name";
		}}
		
	}	
	
	void FixedUpdate () {
		
		if (player_name_is_ok){
			
			// The button is looked up by name every step, so it must exist in the scene while this
			// script runs.
			GameObject.Find("button_enter_the_game").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("button_enter_the_game").GetComponent<scale_by_state>().state = 1;
			
			
		}else{
			
			GameObject.Find("button_enter_the_game").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("button_enter_the_game").GetComponent<scale_by_state>().state = 0;
		}
	}
}
