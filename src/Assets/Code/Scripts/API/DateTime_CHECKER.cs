/*
 * Keeps a per-object deadline in PlayerPrefs under the object's name: the first run sets it
 * hodin_do_zobrazenia hours ahead, and once it passes, the object's goTo2 goes to state 1 and the
 * deadline is blanked until countdown_next sets another.
 */
using System;
using System.Globalization;
using UnityEngine;

public class DateTime_CHECKER : MonoBehaviour {

	public float hodin_do_zobrazenia = 24; // hours till the window shows again

	void Start () {
		// An emptied key still exists, so a later Start never restarts a blanked countdown.
		if (!PlayerPrefs.HasKey("DateTime_CHECKER " + name)){
			countdown_next();
		}
	}

	public void countdown_next () {
		PlayerPrefs.SetString("DateTime_CHECKER " + name, DateTime.Now.AddHours(hodin_do_zobrazenia).ToString(CultureInfo.InvariantCulture));
	}

	void FixedUpdate () {
		// Saved and parsed in invariant culture, so the round trip holds under any locale.
		if (PlayerPrefs.GetString("DateTime_CHECKER " + name) != string.Empty && DateTime.Parse(PlayerPrefs.GetString("DateTime_CHECKER " + name), CultureInfo.InvariantCulture) <= DateTime.Now){
			PlayerPrefs.SetString("DateTime_CHECKER " + name, string.Empty); // shown, waits for the next countdown_next
			GetComponent<goTo2>().state = 1;
		}
	}
}
