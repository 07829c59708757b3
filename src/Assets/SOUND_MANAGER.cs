/*
 * Plays short sound effects requested through public bool flags. Other code sets a flag, and on
 * the next FixedUpdate each raised flag is cleared and its clip is played once. Flags are checked
 * in a fixed order, and most branches also clear zvuk_klik, so the generic click is dropped
 * whenever a more specific sound fires in the same step. koleso_rolling schedules a series of
 * rolling clips whose count comes from a timer read from KOLESO_ROTATION_SCRIPT. Start must run
 * before any flag is handled, because it fetches the AudioSource used by nearly every branch.
 */
using UnityEngine;


public class SOUND_MANAGER : MonoBehaviour
{
    AudioSource audio;
	/// <summary>
	/// When raised, this cancels a pending zvuk_klik for one FixedUpdate and then lowers itself. It
	/// mutes nothing else.
	/// </summary>
	public bool soundless;

    //zvuky:
   
    public bool zvuk_klik;

    /// <summary>
    /// Request flags: set one to true to play its matching clip once. FixedUpdate resets each flag
    /// to false as it plays.
    /// </summary>
    public bool zvuk_koleso_collect;
    public bool zvuk_collect;
    public bool zvuk_prijemny;
    public bool zvuk_worldpart;
    public bool zvuk_missia_win;
    public bool zvuk_missia_fail;
    public bool zvuk_close;
    public bool zvuk_koleso_reward_attack;
    public bool zvuk_koleso_reward_steal;
    public bool zvuk_koleso_reward_defend;
    public bool zvuk_koleso_reward_money;
    public bool zvuk_koleso_reward_dia;
    public bool zvuk_koleso_reward_event;
    public bool zvuk_utoku_na_hraca;
    public bool zvuk_uspesneho_utoku;
    public bool zvuk_neuspesneho_utoku;
    public bool zvuk_koleso_start;
    public bool zvuk_koleso_rolling;
    public bool zvuk_rozdrtenia_vcely;
    public bool zvuk_rozdrtenia_nature;
    public bool zvuk_odznacenie_worldpartu;
    public bool zvuk_first_worldpart_klik;

    public bool zvuk_locked;







    /// <summary>
    /// These clips are paired with the flags above by name. zvuk_prijemny plays _zvuk_collect2,
    /// which has no flag of its own.
    /// </summary>
    public AudioClip _zvuk_klik;

    public AudioClip _zvuk_koleso_collect;
    public AudioClip _zvuk_collect;
    public AudioClip _zvuk_collect2;
    public AudioClip _zvuk_worldpart;
    public AudioClip _zvuk_missia_win;
    public AudioClip _zvuk_missia_fail;
    public AudioClip _zvuk_close;
    public AudioClip _zvuk_koleso_reward_attack;
    public AudioClip _zvuk_koleso_reward_steal;
    public AudioClip _zvuk_koleso_reward_defend;
    public AudioClip _zvuk_koleso_reward_money;
    public AudioClip _zvuk_koleso_reward_dia;
    public AudioClip _zvuk_koleso_reward_event;
    public AudioClip _zvuk_utoku_na_hraca;
    public AudioClip _zvuk_uspesneho_utoku;
    public AudioClip _zvuk_neuspesneho_utoku;
    public AudioClip _zvuk_koleso_start;
    public AudioClip _zvuk_koleso_rolling;
    public AudioClip _zvuk_rozdrtenia_vcely;
    public AudioClip _zvuk_rozdrtenia_nature;
    public AudioClip _zvuk_odznacenie_worldpartu;
    public AudioClip _zvuk_first_worldpart_klik;

    public AudioClip _zvuk_locked;

    // Use this for initialization
    void Start()
    {
        // Every PlayOneShot goes through this source, except the mission-win sound.
        audio = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
       
		// This is checked first, so the click it clears is gone before the click branch at the end
		// of this method runs.
		if (soundless) {
			
			zvuk_klik = false;

			soundless = false;
		
		} 

        if (zvuk_koleso_collect)
        {

            zvuk_koleso_collect = false;
            zvuk_klik = false;

            // PlayOneShot layers clips on one source, so several flags raised in the same step all
            // play together.
            audio.PlayOneShot(_zvuk_koleso_collect, 1.0f);
        }

        if (zvuk_collect)
        {

            zvuk_collect = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_collect, 1.0f);
        }

        if (zvuk_prijemny)
        {

            zvuk_prijemny = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_collect2, 1.0f);
        }

        if (zvuk_worldpart)
        {

            zvuk_worldpart = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_worldpart, 1.0f);
        }

        if (zvuk_missia_win)
        {
            zvuk_missia_win = false;
            zvuk_klik = false;

            // This plays on the main camera's AudioSource instead of this object's, so the main
            // camera needs an AudioSource component.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(_zvuk_missia_win, 1.0f);
        }

        if (zvuk_missia_fail)
        {
            zvuk_missia_fail = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_missia_fail, 1.0f);
        }

        if (zvuk_close)
        {
            zvuk_close = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_close, 1.0f);
        }

        // The wheel reward branches below leave zvuk_klik alone, so a click raised together with
        // one of them still plays.
        if (zvuk_koleso_reward_attack)
        {

            zvuk_koleso_reward_attack = false;

            audio.PlayOneShot(_zvuk_koleso_reward_attack, 1.0f);
        }

        if (zvuk_koleso_reward_steal)
        {

            zvuk_koleso_reward_steal = false;

            audio.PlayOneShot(_zvuk_koleso_reward_steal, 1.0f);
        }

        if (zvuk_koleso_reward_defend)
        {

            zvuk_koleso_reward_defend = false;

            audio.PlayOneShot(_zvuk_koleso_reward_defend, 1.0f);
        }

        if (zvuk_koleso_reward_money)
        {

            zvuk_koleso_reward_money = false;

            audio.PlayOneShot(_zvuk_koleso_reward_money, 1.0f);
        }


        if (zvuk_koleso_reward_dia)
        {

            zvuk_koleso_reward_dia = false;

            audio.PlayOneShot(_zvuk_koleso_reward_dia, 1.0f);
        }

        if (zvuk_koleso_reward_event)
        {
            zvuk_koleso_reward_event = false;

            audio.PlayOneShot(_zvuk_koleso_reward_event, 1.0f);
        }

        if (zvuk_utoku_na_hraca)
        {
            zvuk_utoku_na_hraca = false;

            zvuk_klik = false;


            audio.PlayOneShot(_zvuk_utoku_na_hraca, 1.0f);
        }

        if (zvuk_uspesneho_utoku)
        {
            zvuk_uspesneho_utoku = false;

            zvuk_klik = false;

            // The volumes below 1.0 here and further down (0.5, 0.7, 0.75) are per-clip levels
            // passed as the PlayOneShot volume scale.
            audio.PlayOneShot(_zvuk_uspesneho_utoku, 0.5f);
        }

        if (zvuk_neuspesneho_utoku)
        {
            zvuk_neuspesneho_utoku = false;

            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_neuspesneho_utoku, 0.7f);
        }

        if (zvuk_koleso_start)
        {
            zvuk_koleso_start = false;

            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_koleso_start, 1.0f);
        }

        if (zvuk_koleso_rolling)
        {
            zvuk_koleso_rolling = false;

            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_koleso_rolling, 0.75f);
        }

        if (zvuk_rozdrtenia_vcely)
        {
            zvuk_rozdrtenia_vcely = false;


            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_rozdrtenia_vcely, 1.0f);

        }

        if (zvuk_rozdrtenia_nature)
        {
            zvuk_rozdrtenia_nature = false;

            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_rozdrtenia_nature, 1.0f);

        }

        if (zvuk_odznacenie_worldpartu)
        {
            zvuk_odznacenie_worldpartu = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_odznacenie_worldpartu, 0.5f);
        }

        if (zvuk_first_worldpart_klik)
        {
            zvuk_first_worldpart_klik = false;
            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_first_worldpart_klik, 0.5f);
        }

        if (zvuk_locked)
        {
            zvuk_locked = false;


            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_locked, 1.0f);
        }

        // This is checked last, so every earlier branch that clears zvuk_klik can suppress it. The
        // click plays only when nothing else consumed it in this step.
        if (zvuk_klik)
        {

            zvuk_klik = false;

            audio.PlayOneShot(_zvuk_klik, 1.0f);
        }
    }

    /// <summary>
    /// Queues 1 + floor(rotating_timer / 15) rolling clips spaced one second apart, with the first
    /// one immediate. For example, rotating_timer 40 gives 3 clips, at 0, 1 and 2 seconds.
    /// </summary>
    public void koleso_rolling()
    {
        print(FindObjectOfType<KOLESO_ROTATION_SCRIPT>().rotating_timer);
        // This needs a KOLESO_ROTATION_SCRIPT in the scene. The int cast truncates the division
        // toward zero.
        for (int i = 1 + (int)(FindObjectOfType<KOLESO_ROTATION_SCRIPT>().rotating_timer / 15); i > 0; i--)
        {
            // Invoke finds the method by its name, so renaming koleso_rolling2 stops these
            // scheduled calls from running.
            Invoke("koleso_rolling2", (i - 1) * 1.0f);
        }
    }

    public void koleso_rolling2()
    {
        // Uses the same clip and volume as the zvuk_koleso_rolling flag, but plays directly
        // instead of waiting for FixedUpdate.
        audio.PlayOneShot(_zvuk_koleso_rolling, 0.75f);
    }
}
