/*
 * Counts a TextMesh percentage up to max_number over total_time fixed ticks, and turns it green
 * once it is above zero and reaches sanca_potrebna_na_uspech.
 */
using UnityEngine;

public class text_count_to : MonoBehaviour {

	public int max_number;
	public int sanca_potrebna_na_uspech;
	public int total_time;

	int timer;
	int cislo;

	void FixedUpdate () {
		if (timer < total_time){
			timer++;
		}
		cislo = max_number * timer / total_time;
		GetComponent<TextMesh>().text = cislo + "%";
		if (cislo > 0 && cislo >= sanca_potrebna_na_uspech){
			GetComponent<TextMesh>().color = Color.green;
		}
	}
}
