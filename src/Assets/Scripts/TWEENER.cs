/*
 * Moves a reward sprite from its spawn point to an on-screen target, then applies the reward when
 * it arrives. Start picks the target from whichever reward field is set and calls SetCoinGoal,
 * which builds a two-point path and an initial sideways kick. FixedUpdate then eases the sprite
 * along that path each physics step, re-reading the target's position so it follows a moving
 * target. On arrival it adds score, diamonds, spins, elements or upgrades, refreshes the matching
 * display and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWEENER : MonoBehaviour {
    public float speed = 15f;
    public bool active = true;
    public int state;
    public bool destroy_on_finish = true;
    public Vector3[] list_of_pos;
    /// <summary>
    /// Extra offset added to the position every step before the homing move; it shrinks by 0.98 per
    /// step so the sprite drifts outward first and then curves in.
    /// </summary>
    public Vector3 hybnost = new Vector3(0, 0, 0);

    /// <summary>
    /// Homing step length in world units per FixedUpdate; it ramps from 0.1 up to 0.25 and then
    /// slows near the goal.
    /// </summary>
    private float current_speed = 0.1f;
    private bool max_speed_was_reached;

    /// <summary>
    /// A value of -1 means no element or upgrade reward; any other value turns on that reward path.
    /// </summary>
    public int element_increase_one_index = -1;
    public int upgrade_increase_one_index = -1;
    public int money_increase = 0;
    public int dia_increase = 0;
    public int spins_increase = 0;
    public int spins_max_increase = 0;
    public bool money_dorovnanie_na_sto = false;

    Vector3 old_pos;
    GameObject target;
    bool max_alpha_this_target;
    public bool ignore_hybnost;

    public float multiply_hybnost = 1f;

    /// <summary>
    /// The reward checks run in order, so if several fields are set the last matching one decides
    /// the target. If none is set, target keeps whatever set_target_upgrade assigned.
    /// </summary>
    void Start() {
        state = 1;
        // Scales speed by a random factor between 0.5 and 1.5.
        speed = speed * (Random.Range(50f, 150f) / 100f);
        // Parenting to the camera makes the sprite move along with the camera view.
        transform.parent = Camera.main.transform;
        if (money_increase != 0) {
            target = GameObject.Find("minca_symbol");
        }
        if (dia_increase != 0) {
            transform.localScale = transform.localScale * 1.15f;
            target = GameObject.Find("dia_symbol");
        }
        if (spins_increase != 0) {
            target = GameObject.Find("spins_current");
        }
        if (spins_max_increase != 0) {
            target = GameObject.Find("spins_maximum");
        }
        if (element_increase_one_index != -1) {
            target = GameObject.Find("CRAFTED_ELEMENTS");
            // Only when the goTo2 panel has state 1 does it look for a visible slot among
            // elementy_1 to elementy_6 whose full sprite equals this sprite. Otherwise the whole
            // CRAFTED_ELEMENTS object stays the target.
            if (GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state == 1) {
                for (int i = 1; i <= 6; i++) {
                    if (GameObject.Find("CRAFTED_ELEMENTS").transform.Find("elementy_" + i).GetComponent<SpriteRenderer>().enabled == true &&
                        GameEngine.get_full_element_sprite_of_this_half_full(GameObject.Find("CRAFTED_ELEMENTS").transform.Find("elementy_" + i).GetComponent<SpriteRenderer>().sprite) == GetComponent<SpriteRenderer>().sprite) {
                        target = GameObject.Find("CRAFTED_ELEMENTS").transform.Find("elementy_" + i).gameObject;
                        break;
                    }
                }
            }
        }
        if (upgrade_increase_one_index != -1) {
            target = GameObject.Find("STORED_UPGRADES");
            // Does the same for upgrade_1 to upgrade_3, but compares sprites directly.
            if (GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state == 1) {
                for (int i = 1; i <= 3; i++) {
                    if (GameObject.Find("STORED_UPGRADES").transform.Find("upgrade_" + i).GetComponent<SpriteRenderer>().enabled == true &&
                        GameObject.Find("STORED_UPGRADES").transform.Find("upgrade_" + i).GetComponent<SpriteRenderer>().sprite == GetComponent<SpriteRenderer>().sprite) {
                        target = GameObject.Find("STORED_UPGRADES").transform.Find("upgrade_" + i).gameObject;
                        break;
                    }
                }
            }
        }
        SetCoinGoal(transform.position, target.transform.position);
    }

    /// <summary>
    /// ignore_hybnost is only read in SetCoinGoal, which Start calls. This call therefore
    /// suppresses the random kick only if it happens before Start runs.
    /// </summary>
    public void set_target_upgrade(GameObject obj, bool _max_alpha_this_target) {
        target = obj;
        max_alpha_this_target = _max_alpha_this_target;
        ignore_hybnost = true;
    }

    void SetCoinGoal(Vector3 spawn_pos, Vector3 pos) {
        list_of_pos = new Vector3[2];
        list_of_pos[0] = spawn_pos;
        if (!ignore_hybnost) {
            // Each random axis is in [-5, 5] * 0.02, giving up to ±0.1. Then 0.2 * (0.5 to 1.5) is
            // subtracted along the direction to the goal, so the kick points away from the target
            // by roughly 0.1 to 0.3 units, all scaled by multiply_hybnost.
            hybnost = ALL.newVector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f), 0f) * 0.02f * multiply_hybnost;
            hybnost -= (pos - transform.position).normalized * 0.2f * (Random.Range(50f, 150f) / 100f) * multiply_hybnost;
        }
        list_of_pos[1] = pos;
        // Puts the start point at the goal's depth so distances compare on one plane.
        list_of_pos[0].z = pos.z;
        old_pos = transform.position;
    }
    void FixedUpdate() {
        if (active) {

            // state starts at 1, so only list_of_pos[1] is ever homed on; refreshing it every step
            // tracks a target that moves.
            list_of_pos[1] = target.transform.position;
            transform.position = transform.position + hybnost;
            hybnost = hybnost * 0.98f;

            // Reaches the 0.25 cap after 150 steps; the flag allows braking only after that.
            current_speed = current_speed + 0.001f;
            if (current_speed > 0.25f) {
                current_speed = 0.25f;
                max_speed_was_reached = true;
            }
            // Within 2.5 units, each step multiplies speed by 0.9 with a floor of 0.05. For
            // example, 0.25 falls to the floor after about 16 steps.
            if (Vector2.Distance(transform.position, list_of_pos[state]) < 2.5f && max_speed_was_reached) {
                current_speed = current_speed * 0.90f;
                if (current_speed < 0.05f) {
                    current_speed = 0.05f;
                }
            }
            transform.position = transform.position + (list_of_pos[state] - transform.position).normalized * current_speed;
            // Arrival uses a tolerance equal to the minimum step, 0.05. Arriving at index 1 makes
            // state 2, which ends the path.
            if (Vector2.Distance(transform.position, (list_of_pos[state])) < 0.05f) {
                state++;
                if (state >= list_of_pos.Length) {
                    active = false;
                    if (destroy_on_finish) {
                        if (money_dorovnanie_na_sto == false) {
                            GameEngine.SCORE += money_increase;
                        }
                        else {
                            money_increase = 0;
                            foreach (TWEENER tw in GameObject.FindObjectsOfType<TWEENER>()) {
                                if (tw != this) money_increase += tw.money_increase;
                            }
                            // Adds just enough that the score plus the money still carried by
                            // other TWEENERs lands on a multiple of 100. Example: SCORE 237 with
                            // 20 pending elsewhere gives 100 - (37 + 20) = 43, so SCORE becomes
                            // 280, and 300 once the others land.
                            GameEngine.SCORE = GameEngine.SCORE + (100 - (GameEngine.SCORE % 100 + money_increase));
                        }
                        GameEngine.SCORE_DIAMONDS += dia_increase;
                        if (element_increase_one_index != -1) {
                            // The effect plays and the panel refreshes only if
                            // add_element_to_player accepts the element; otherwise a capacity
                            // notice is shown.
                            if (ALL.WORLD_MANAGER_LINK.add_element_to_player(GameEngine.premen_element_sprite_na_index(GetComponent<SpriteRenderer>().sprite))) {
                                ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
                                Instantiate(ALL.GAMEENGINE_LINK.reward_FX_optimized, target.transform.position - ALL.newVector3(0, 0, 10f), new Quaternion());
                            }
                            else {
                                ALL.notification_TEXT("Max Capacity Reached");
                            }
                        }
                        if (upgrade_increase_one_index != -1) {
                            print("nedokoncene");
                            // The stored counter key uses the index from the sprite minus one.
                            int upgrade_index = GameEngine.premen_upgrade_sprite_index(GetComponent<SpriteRenderer>().sprite) - 1;
                            PlayerPrefs.SetInt("player_UPGRADES_" + upgrade_index, (PlayerPrefs.GetInt("player_UPGRADES_" + upgrade_index) + 1));

                            ALL.WORLD_MANAGER_LINK.visual_update_STORED_UPGRADES_INFO();
                            Instantiate(ALL.GAMEENGINE_LINK.reward_FX_optimized, target.transform.position - ALL.newVector3(0, 0, 10f), new Quaternion());
                        }
                        if (spins_increase > 0) {
                            BM_MANAGER.add_spins(spins_increase);
                        }
                        if (spins_max_increase > 0) {
                            BM_MANAGER.add_spins_max(spins_max_increase);
                        }
                        // Restores the target's colour to white. It also restores the sibling
                        // named element_(n+1), where n is the number after the first underscore in
                        // the target's name, unless that sibling shows one of the upgrade icons.
                        // Example: a target named upgrade_2 checks element_3 under its parent.
                        if (max_alpha_this_target) {
                            target.GetComponent<SpriteRenderer>().color = Color.white;
                            bool show_pink = false;
                            for (int i = 0; i < GameObject.FindObjectOfType<GameEngine>().upgrade_icon_list.Length; i++) {
                                if (GameObject.Find(target.transform.parent.name).transform.Find("element_" + (int.Parse(target.name.Split('_')[1]) + 1)).GetComponent<SpriteRenderer>().sprite == GameObject.FindObjectOfType<GameEngine>().upgrade_icon_list[i]) {
                                    show_pink = true;
                                }
                            }
                            if (!show_pink) {
                                GameObject.Find(target.transform.parent.name).transform.Find("element_" + (int.Parse(target.name.Split('_')[1]) + 1)).GetComponent<SpriteRenderer>().color = Color.white;
                                
                            }
                        }
                        // Returns right after destroying itself so nothing below touches the
                        // removed object.
                        DestroyImmediate(gameObject);
                        return;
                    }
                }
            }
            old_pos = transform.position;
        }
    }
}
