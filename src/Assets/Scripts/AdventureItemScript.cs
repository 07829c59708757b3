/*
 * Drives a mission list item that counts down the time left on a mission and updates its expiry
 * label. The caller sets mission_index and odpocet_plnenia, then calls _Start, which reads the
 * mission's start date from BM_MANAGER.current_missions_list. FixedUpdate calls tick at an
 * interval that tick shortens as the deadline nears. When the time runs out, tick sets the mission
 * status to "3" and switches the item to its complete look.
 */
using UnityEngine;
using System;

public class AdventureItemScript : MonoBehaviour
{
    /// <summary>
    /// Seconds between ticks; tick changes it to 0.25, 10 or 30 depending on the time left.
    /// </summary>
    public float obnovovacia_frekvencia_sekund = 1f;
    public int mission_index = -1;
    private int timer;
    TextMesh text_expiration, text_start_time;
    int fps;
    int time_to_end;
    public double total_time_to_expire;
    /// <summary>
    /// Seconds from the start date until the countdown reaches zero.
    /// </summary>
    public int total_time_needed;
    public bool odpocet_plnenia;
    public GameObject obj_odpocet_plnenia;
    public string odpocet_plnenia_date;
    public Sprite bg_complete;
    void Awake()
    {
        text_expiration = transform.Find("item_expiration").GetComponent<TextMesh>();
        text_start_time = transform.Find("item_expiration_time").GetComponent<TextMesh>();
        obj_odpocet_plnenia = transform.Find("item_odpocet_plnenia").gameObject;
        fps = ALL.fps;
    }
    public void _Start()
    {
        obnovovacia_frekvencia_sekund = 1f;
        if (odpocet_plnenia)
        {
            obj_odpocet_plnenia.GetComponent<MeshRenderer>().enabled = true;
            // Field 8 of the comma-separated mission record holds the start date, which tick later
            // parses with DateTime.Parse.
            odpocet_plnenia_date = BM_MANAGER.current_missions_list[mission_index].Split(',')[8];// kedy dostanem odmenu (cas zaciatku)
        }
        else
            obj_odpocet_plnenia.GetComponent<MeshRenderer>().enabled = false;
        // Starting at -1 makes the first FixedUpdate reach 0 and tick at once.
        timer = -1;
        
    }
    void FixedUpdate()
    {
        timer++;
        // The interval is counted in fixed steps: at fps 60, 0.25 s gives 15 steps and 30 s gives
        // 1800. A product that is not a whole number never divides the timer exactly.
        if(timer % (obnovovacia_frekvencia_sekund * fps) == 0)//frekvencu updatu
            tick();
    }
    public void tick()
    {
        if (odpocet_plnenia)
        {
            // Time left = needed minus seconds since the start date. For example, 7200 needed and
            // 600 elapsed gives 6600, which shows "Exp. 1 hrs" because integer division truncates
            // 6600/3600.
            int time_to_collect = (total_time_needed - (int)((ALL.DATETIME_NOW - DateTime.Parse(odpocet_plnenia_date)).TotalSeconds));
            if (time_to_collect < 60)//sekundy
            {
                text_expiration.color = Color.red;
                text_expiration.text = "Exp. " + time_to_collect + " seconds";
                if (time_to_collect <= 0){
                    text_expiration.color = Color.red;
                    text_expiration.text = "Expire after closing!";
                }
                obnovovacia_frekvencia_sekund = 0.25f;
            }
            else if (time_to_collect < 3600)//minuty
            {
                text_expiration.color = (Color.red+Color.yellow*2)/3;
                    text_expiration.text = "Exp. " + (time_to_collect / 60)+ " mins";
                obnovovacia_frekvencia_sekund = 10;
            }
            else //hodiny
            {
                text_expiration.text = "Exp. " + (time_to_collect / (3600))+ " hrs";
                obnovovacia_frekvencia_sekund = 30;
            }
            // At 0 or below, the countdown is cleared so later ticks do nothing, the mission is
            // marked "3", and the item switches to its complete look: the four element slots are
            // hidden and the name is cut at the first '~'.
            if (time_to_collect > 0)
                obj_odpocet_plnenia.GetComponent<TextMesh>().text = ""+ Camera.main.GetComponent<GameEngine>().time_prepocet(time_to_collect);
            else // final messege
            {
                odpocet_plnenia = false;
                obj_odpocet_plnenia.GetComponent<TextMesh>().text = "COMPLETE";
                BM_MANAGER.change_mission_status(mission_index, "3");
                transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = false;
                transform.Find("bg").GetComponent<SpriteRenderer>().sprite = bg_complete;
                transform.Find("item_expiration").GetComponent<MeshRenderer>().enabled = false;
              
                for (int i = 0; i < 4; i++)
                {
                    transform.Find("elementy_" + i).GetComponent<SpriteRenderer>().enabled = false;
                    transform.Find("elementy_" + i + "_txt").GetComponent<TextMesh>().text = String.Empty;
                }
                transform.Find("item_name").GetComponent<TextMesh>().text = transform.Find("item_name").GetComponent<TextMesh>().text.Split('~')[0];
                transform.Find("item_name").transform.localPosition = ALL.newVector3(-2.89f, 0.5f, -0.32f);
                transform.Find("item_odpocet_plnenia").transform.localPosition = ALL.newVector3(-0.73f, -0.36f, -0.31f);
                transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().color = (Color.yellow*2 + Color.white)/3;
                transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().fontSize = 150;
            }
        }
    }
}
