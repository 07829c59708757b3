/*
 * Keeps local notifications scheduled while the app runs. Whenever Time.time passes sleepUntil,
 * Update queues two one-shot messages picked at random from textiky and a repeating one picked
 * from textiky2. It then waits 5400 seconds before doing this again.
 */
using System.Collections.Generic;
using UnityEngine;

public class NOTIFICATION_MANAGER : MonoBehaviour {

    List<string> textiky;
    List<string> textiky2;

    float sleepUntil;

    // Use this for initialization
    void Start () {

        textiky = new List<string>();
        textiky2 = new List<string>();



        textiky.Add("Your Slots needs help!, Tap Here");
        textiky.Add("Gather Mystical Luck!, Tap Here");
        textiky.Add("Lucky win feeling for slots?, Tap Here");
        textiky.Add("Explore Your luck, Tap Here");
        textiky2.Add("Dont miss slot rewards!, Tap Here");
        textiky2.Add("Return and win it all!, Tap Here");
        textiky2.Add("Jackpot is near, don't miss it!, Tap Here");
        


    }
    
    // Update is called once per frame
    void Update () {
        // sleepUntil starts at 0, so the first Update after Start schedules at once.
        if (sleepUntil < Time.time)
        {
           // Random.Range with int arguments excludes the upper bound, so any entry of each list
           // can be chosen.
           LocalNotification.SendNotification(5, 1800, "One Hand Slots", textiky[UnityEngine.Random.Range(0, textiky.Count)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(6, 5400, "One Hand Slots", textiky[UnityEngine.Random.Range(0, textiky.Count)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendRepeatingNotification(7, 60 * 60 * 12, 300, "One Hand Slots", textiky2[UnityEngine.Random.Range(0, textiky2.Count)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
            // The wait equals the 5400 passed for id 6, so each new batch is queued about when the
            // previous batch's later message comes due.
            sleepUntil = Time.time + 5400f;





        }



    }
}
