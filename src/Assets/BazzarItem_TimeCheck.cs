/*
 * Counts fixed updates and, at each refresh interval, shows how long until a bazaar item expires,
 * tinting the label and spacing refreshes further apart as expiry gets further away.
 */
using UnityEngine;

public class BazzarItem_TimeCheck : MonoBehaviour {
    int timer;
    public float obnovovacia_frekvencia_sekund = 1;
    TextMesh text;
    TextMesh text_start_time;
    int fps;

    public int item_index = -1;
    int time_to_end;
    public double total_time_to_expire;

    void Awake() {
	text = transform.Find("item_expiration").GetComponent<TextMesh>();
	text_start_time = transform.Find("item_expiration_time").GetComponent<TextMesh>();
	fps = ALL.fps;
    }
    
    public void _Start() {
	obnovovacia_frekvencia_sekund = 1;
    }

    void FixedUpdate() {
	timer++;

	// Refreshes when the tick count is a multiple of the interval in seconds times fps.
	if (timer % (obnovovacia_frekvencia_sekund * fps) == 0) {
	    // Lifetime minus seconds since the date saved under a key built from the start-time label;
	    // e.g. 7200 minus 3000 elapsed gives 4200, shown as 1 hrs by integer division.
	    time_to_end = (int)(total_time_to_expire - (ALL.DATETIME_NOW - ALL.load_date("Generated_bazzar_item_ID_" + text_start_time.text + "_DATE")).TotalSeconds);
		
	    if (time_to_end < 60) {
		text.color = Color.red;
		text.text = "Exp. " + time_to_end + " seconds";

		if (time_to_end <= 0) {
		    text.color = Color.red;
		    text.text = "Expire after closing!";
		}
		
		obnovovacia_frekvencia_sekund = 0.25f;
	    } else if (time_to_end < 3600) {
		text.color = (Color.red + Color.yellow*2)/3;
		text.text = "Exp. " + (time_to_end/60) + " mins";
		obnovovacia_frekvencia_sekund = 10;
	    } else {
		text.color = (Color.white + (Color.black*3))/4;
		text.text = "Exp. " + (time_to_end/3600) + " hrs";
		obnovovacia_frekvencia_sekund = 30;
	    }
	}
    }
}
