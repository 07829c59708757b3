/*
 * Plays audio_list[0] once, then restarts audio_list[1] whenever playback stops. FixedUpdate fades
 * the volume in and bends the pitch during an event.
 */
using UnityEngine;


public class Soundtrack : MonoBehaviour
{
    AudioSource audio;




    public AudioClip[] audio_list;
    public bool event_speed_up;
    bool event_speed_up_old;

    bool event_zapnuty;
    float pitch = 1f;
    public float max_volume = 0.5f;


    // Start is called before the first frame update
    void Start()
    {

        audio = GetComponent<AudioSource>();
        audio.clip = audio_list[0];
        audio.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (audio.isPlaying == false)
        {
            if (audio.clip == audio_list[0])
            {
                // Only the switch away from the first clip mutes, so the second clip fades back
                // in. For example, it reaches a max_volume of 0.5 in 100 steps of 0.005.
                audio.volume = 0;
            }
            audio.clip = audio_list[1];
            audio.Play();
        }
    }


    public void FixedUpdate()
    {

        if (event_speed_up != event_speed_up_old)
        {

            // Starts the pitch event, which then runs until the pitch falls back to 1.
            if (event_speed_up)
            {
                event_zapnuty = true;
            }
        }

        if (audio.volume < max_volume)
        {
            audio.volume += 0.005f;
            if (audio.volume > max_volume)
            {
                audio.volume = max_volume;
            }
        }


        if (event_zapnuty)
        {

            if (event_speed_up)
            {
                // The pitch rises 0.005 per step up to 1.2 while event_speed_up is set. Once it is
                // cleared, the pitch drops 0.02 per step and the event ends at 1.
                pitch += 0.005f;

                if (pitch > 1.2f)
                {
                    pitch = 1.2f;
                }
                audio.pitch = pitch;
            }
            else
            {

                pitch -= 0.02f;

                if (pitch < 1f)
                {
                    pitch = 1f;
                    event_zapnuty = false;
                }
                audio.pitch = pitch;
            }
        }
    }
}
