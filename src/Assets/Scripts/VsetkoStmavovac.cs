/*
 * Fades the world's background sprites toward a dim colour and back. set_special_object records
 * the original colours of 12 background sprites and of the bg_13_special children, along with
 * half-alpha copies of the latter. While zapni is true, FixedUpdate blends the background sprites
 * toward a running colour c (except ignore_object) and the special sprites toward their half-alpha
 * copies. When zapni goes false, it blends everything back to the recorded colours. A 100-step
 * counter keeps blending after each change and snaps the colours once it runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VsetkoStmavovac : MonoBehaviour
{
    public int speed = 40;
    public bool finished_whitening = true;
    public bool finished_dimming;
    Color c, c2;
    public Color color_to_go;
    int speed2;
    public bool zapni, zapni_old;
    /// <summary>
    /// Turns dimming on but leaves ignore_object at its own colour.
    /// </summary>
    public void add_obj_to_target_stmavovanie(GameObject o)
    {
        zapni = true;
        ignore_object = o;
    }
    List<SpriteRenderer> special_object_sprites;
    List<Color> special_object_sprites_colors;
    List<Color> special_object_sprites_colors2;

    List<SpriteRenderer> special_object_sprites2;
    List<Color> special_object_sprites2_colors;
    public GameObject ignore_object;

    void Start()
    {
        c = Color.white;
        c2 = Color.white;
        speed2 = speed;
        // Colours are captured once here, so changes made to these sprites elsewhere later are
        // undone when dimming ends.
        set_special_object(GameObject.Find("WORLD"));
    }
    public void set_special_object(GameObject obj)
    {
        special_object_sprites = new List<SpriteRenderer>();
        special_object_sprites_colors = new List<Color>();
        special_object_sprites_colors2 = new List<Color>();
        if (obj.transform.Find("bg_13_special") != null)
        {
            foreach (SpriteRenderer s in obj.transform.Find("bg_13_special").GetComponentsInChildren<SpriteRenderer>())
            {
                special_object_sprites.Add(s);
                special_object_sprites_colors.Add(s.color);
                ALL.pom_color = s.color;
                // Keeps RGB and halves alpha; for example, alpha 1 becomes 0.5.
                ALL.pom_color.a = ALL.pom_color.a * 0.5f;
                special_object_sprites_colors2.Add(ALL.pom_color);
            }
        }


        special_object_sprites2 = new List<SpriteRenderer>();
        special_object_sprites2_colors = new List<Color>();
        // Indexes 1 to 6 are direct children bg_1 to bg_6; indexes 7 to 12 are nested, for example
        // bg_7 under bg_1 and bg_12 under bg_6.
        for (int i = 1; i < 13; i++)
        {
            if (i <= 6)
            {
                special_object_sprites2.Add(obj.transform.Find("bg_" + i).GetComponent<SpriteRenderer>());
                special_object_sprites2_colors.Add(obj.transform.Find("bg_" + i).GetComponent<SpriteRenderer>().color);
            }
            else
            {
                special_object_sprites2.Add(obj.transform.Find("bg_" + (i - 6)).Find("bg_" + i).GetComponent<SpriteRenderer>());
                special_object_sprites2_colors.Add(obj.transform.Find("bg_" + (i - 6)).Find("bg_" + i).GetComponent<SpriteRenderer>().color);
            }

        }
    }
    public bool ignorni_special;
    public int doslo_ku_zmene;
    void FixedUpdate()
    {
        
        // The counter is refilled on every toggle and on every step while zapni is true. Blending
        // therefore continues for 100 steps after dimming is switched off.
        if (zapni != zapni_old)
        {
            doslo_ku_zmene = 100;
        }
        if (zapni)
        {
            doslo_ku_zmene = 100;
        }
        zapni_old = zapni;
        if (doslo_ku_zmene > 0)
        {
            doslo_ku_zmene--;

            // Weighted average that moves c 1/(speed+1) of the way toward color_to_go each step,
            // for example 1/41 with speed 40. Alpha is left unchanged.
            c.r = (c.r * speed2 + color_to_go.r) / (1 + speed2);
            c.g = (c.g * speed2 + color_to_go.g) / (1 + speed2);
            c.b = (c.b * speed2 + color_to_go.b) / (1 + speed2);
            for (int i = 0; i < special_object_sprites2.Count; i++)
            {
                if (zapni && special_object_sprites2[i].gameObject != ignore_object)
                {
                    // Moves 10% of the remaining gap per step. After 100 steps about 0.9^100,
                    // roughly 0.00003, of the gap is left, so the snap on counter zero usually
                    // hits.
                    special_object_sprites2[i].color = (special_object_sprites2[i].color * 9f + c) / 10f;
                    if (doslo_ku_zmene == 0)
                    {
                        if (Mathf.Abs(special_object_sprites2[i].color.r - c.r) < 0.001f)
                        {
                            special_object_sprites2[i].color = c;

                            zapni = false;
                        }
                    }
                }

                else
                {
                    special_object_sprites2[i].color = (special_object_sprites2[i].color * 9f + special_object_sprites2_colors[i]) / 10f;
                    if (doslo_ku_zmene == 0)
                    {
                        if (Mathf.Abs(special_object_sprites2[i].color.r - special_object_sprites2_colors[i].r) < 0.001f)
                        {
                            special_object_sprites2[i].color = special_object_sprites2_colors[i];
                        }
                    }
                }

            }
            // When set, the bg_13_special sprites keep whatever colour they have.
            if (ignorni_special == false)
            {
                for (int i = 0; i < special_object_sprites.Count; i++)
                {
                    c2 = special_object_sprites_colors2[i];
                    if (zapni)
                    {
                        special_object_sprites[i].color = (special_object_sprites[i].color * 9f + c2) / 10f;
                        if (doslo_ku_zmene == 0)
                        {
                            // Uses a looser tolerance (0.01) than the background sprites (0.001)
                            // before snapping.
                            if (Mathf.Abs(special_object_sprites[i].color.r - c2.r) < 0.01f)
                            {
                                special_object_sprites[i].color = c2;
                            }
                        }
                    }

                    else
                    {
                        special_object_sprites[i].color = (special_object_sprites[i].color * 9f + special_object_sprites_colors[i]) / 10f;
                        if (doslo_ku_zmene == 0)
                        {
                            if (Mathf.Abs(special_object_sprites[i].color.r - special_object_sprites_colors[i].r) < 0.01f)
                            {
                                special_object_sprites[i].color = special_object_sprites_colors[i];
                            }
                        }
                    }
                }
            }
        }



    }

}
