/*
 * Shows and hides the shield sprites named shield_<group>_<level>: six groups, each with levels 1
 * to 3, switched by setting their fade_in_out_by_state to 1 or 0. The player's shield count for
 * each group is stored in PlayerPrefs keys player_shields_1 to player_shields_6.
 * turn_on_player_shields_with_effect sets the effect flag, which makes the next turn-on spawn
 * effect_prefab on shields not already shown, then clears. The static damage helpers take
 * zero-based group indexes, spawn a burst, and redraw by turning all shields off and back on from
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShieldManager : MonoBehaviour
{
    public GameObject effect_prefab;

    bool effect;
    public static bool shields_are_visible;


    void Start()
    {

    }

    public void turn_on_player_shields_with_effect()
    {

        effect = true;
        turn_on_player_shields();
    }

    public void turn_on_player_shields()
    {
        shields_are_visible = true;

        // Turns levels on up to the stored count but never turns any off, so callers clear the
        // shields first when the count has dropped.
        for (int i = 1; i <= 6; i++)
        {

            for (int j = 1; j <= 3; j++)
            {
                if (PlayerPrefs.GetInt("player_shields_" + (i)) >= j)
                {

                    if (effect)
                    {

                        if (GameObject.Find("shield_" + i + "_" + j).GetComponent<fade_in_out_by_state>().state != 1)
                        {
                            Instantiate(effect_prefab, GameObject.Find("shield_" + i + "_" + j).transform.position, GameObject.Find("shield_" + i + "_" + j).transform.rotation);
                        }
                    }

                    GameObject.Find("shield_" + i + "_" + j).GetComponent<fade_in_out_by_state>().state = 1;
                }
            }

        }

        effect = false;
    }

    public void turn_on_specific_shields(List<int> _stity)
    {
        shields_are_visible = true;
        for (int i = 1; i <= 6; i++)
        {

            // _stity needs at least six entries. Entry i-1 gives how many levels of group i to
            // show, counting from level 1.
            for (int j = 1; j <= _stity[i - 1]; j++)
            {


                if (effect)
                {

                    if (GameObject.Find("shield_" + i + "_" + j).GetComponent<fade_in_out_by_state>().state != 1)
                    {
                        Instantiate(effect_prefab, GameObject.Find("shield_" + i + "_" + j).transform.position, GameObject.Find("shield_" + i + "_" + j).transform.rotation);
                    }
                }

                GameObject.Find("shield_" + i + "_" + j).GetComponent<fade_in_out_by_state>().state = 1;


            }
        }

        effect = false;
    }

    public void turn_off_all_shields()
    {
        shields_are_visible = false;
        for (int i = 1; i <= 6; i++)
        {

            for (int j = 1; j <= 3; j++)
            {
                GameObject.Find("shield_" + i + "_" + j).GetComponent<fade_in_out_by_state>().state = 0;
            }

        }
    }

    public static int get_shield(int index)
    {

        // Converts the zero-based index to the one-based key. For example, 0 reads
        // player_shields_1.
        index++;

        return PlayerPrefs.GetInt("player_shields_" + (index));

    }

    public static void damage_playerov_shield(int index)
    {
        index++;
        // The burst appears on the group's current top level, so the stored count must be at least
        // 1 here. The burst is shifted by -10 on z.
        Instantiate(FindObjectOfType<GameEngine>().reward_FX2_purple, GameObject.Find("shield_" + index + "_" + PlayerPrefs.GetInt("player_shields_" + index)).transform.position + ALL.newVector3(0, 0, -10), new Quaternion());

        PlayerPrefs.SetInt("player_shields_" + index, PlayerPrefs.GetInt("player_shields_" + index) - 1);

        FindObjectOfType<ShieldManager>().turn_off_all_shields();
        FindObjectOfType<ShieldManager>().turn_on_player_shields();

    }

    public static void damage_AI_shield(int index)
    {
        index++;
        // Random.Range with ints excludes 4, so the burst lands on level 1, 2 or 3. No stored
        // value changes, and the redraw shows the player's own shields.
        Instantiate(FindObjectOfType<GameEngine>().reward_FX2_blue, GameObject.Find("shield_" + index + "_" + (Random.Range(1, 4))).transform.position + ALL.newVector3(0, 0, -10), new Quaternion());


        FindObjectOfType<ShieldManager>().turn_off_all_shields();
        FindObjectOfType<ShieldManager>().turn_on_player_shields();
    }
}
