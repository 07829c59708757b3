/*
 * Spins the child wheel "koleso" so it stops past a target angle. startSpinningToRot sets endRot
 * and resets the state. FixedUpdate then accelerates for a random 75 to 174 steps and keeps
 * spinning until the wheel is within 10 degrees of endRot. After that it eases through one more
 * full turn and calls GameEngine.ziskaj_vyhru_ukaz_fx. Every 45 degrees of total rotation it plays
 * a tick sound, nudges the pointer and emits 30 sparks.
 */
using UnityEngine;
using UnityEngine.UI;

public class KOLESO_ROTATION_SCRIPT : MonoBehaviour
{

    public float endRot = -1f;

    private float rotating_min_timer = 75;

    public GameObject koleso;
    public float rotating;
    public bool rotating_going;
    public float dotocenie;
    public float rotating_timer;

    public float rot_speed;
    public float total_rot;
    public int tick_count;

    void Start()
    {
        koleso = transform.Find("koleso").gameObject;

    }

    public void startSpinningToRot(float _endRot)
    {
        endRot = _endRot;

        rotating_going = true;
        rotating = koleso.transform.eulerAngles.z;
        rotating_timer = rotating_min_timer + UnityEngine.Random.Range(0, 100);
        dotocenie = 0f;


        rot_speed = 5f;
        total_rot = 0f;
        tick_count = 0;

    }

    void FixedUpdate()
    {
        if (rotating_going)
        {
            rotating_timer--;
            if (rotating_timer <= 0)
            {
                // Braking moves the wheel by 1/20 of the remaining distance to dotocenie each
                // step: with 360 left it turns 18 degrees, then 17.1, and so on. It stops once
                // less than 2 degrees remain, because rot_speed was zeroed when braking began.
                if (dotocenie != 0)
                {
                    float pom_brake_rot = rotating;
                    rotating += (dotocenie - total_rot) / 20;
                    total_rot += rotating - pom_brake_rot;


                    if (dotocenie - total_rot < 2)
                    {
                        rotating_going = false;
                        Camera.main.GetComponent<GameEngine>().ziskaj_vyhru_ukaz_fx();
                    }
                }
                else
                {
                    if (Mathf.Abs(koleso.transform.eulerAngles.z - endRot) < 10)
                    {
                        dotocenie = total_rot + 360f;
                        rot_speed = 0;
                    }
                }
            }
            else
            {
                rot_speed += 0.001f;
                rot_speed = rot_speed * 1.015f;
                // Speed grows by 0.001 and then by 1.5 % per step, from 5, and is capped at
                // 15.1721 degrees per step.
                if (rot_speed > 15.1721f) rot_speed = 15.1721f;
            }

            rotating = rotating + rot_speed;
            total_rot = total_rot + rot_speed;

            koleso.transform.eulerAngles = ALL.newVector3(0, 0, rotating);
            if ((int)(total_rot / 45) > tick_count)
            {
                tick_count++;

                ALL.SOUND_MANAGER_LINK.zvuk_koleso_rolling = true;
                GameObject.Find("koleso_sipka").transform.Rotate(ALL.newVector3(0, 0, -10));
                GameObject.Find("FX_koleso_iskrenie").GetComponent<ParticleSystem>().Emit(30);
            }
        }
    }
}
