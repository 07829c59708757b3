/*
 * Scrolls the shop list vertically by dragging while Shop_HideShow.open is true. Update moves
 * localPosition by the drag and keeps the step in dobeh. FixedUpdate keeps the list sliding on
 * that decaying step after release. LateUpdate clamps the position and briefly lights the stopper
 * at whichever edge was reached.
 */
using UnityEngine;

public class Posuvnik : MonoBehaviour {

    Vector2 oldpos = Vector2.zero; 
    Vector2 currpos = Vector2.zero; 


    /// <summary>
    /// min is the upper y limit and max is the lower one, because LateUpdate pulls y down to min
    /// and up to max.
    /// </summary>
    public float min, max;
    float dobeh;

    public bool enabled = true;

    void Start()
    {
        change_to_missions_posun_vysku();

    }

    public void change_to_missions_posun_vysku()
    {
        max = 1.6199998f - GameEngine.vyska_itemov_shopu;
        min = -8.22f;

    }

    public void change_to_bazzar_posun_vysku()
    {
        min = -6.90f;
        max = -6.90f - GameEngine.vyska_itemov_shopu + 8.5f;
    }

    public void resetniPoziciuNadol()
    {
        // Subtracting -1000 raises y by 1000, so the LateUpdate clamp snaps the list to min. Both
        // stored positions are reset so the next drag does not jump.
        transform.localPosition -= ALL.newVector3(0, -1000f, 0);
        currpos = SystemZaznamenaniaKliknutia2.myPosition;
        oldpos = SystemZaznamenaniaKliknutia2.myPosition;
    }




    void FixedUpdate()
    {
        // For example, a dobeh of 10 decays by 0.9 per step, first moving 9 / 35, and stops after
        // 44 steps once it falls below 0.1.
        if (dobeh > 0.1f || dobeh < -0.1f)
        {
            dobeh *= 0.9f;
            transform.localPosition -= ALL.newVector3(0, dobeh,0)/35f;
        }



    }

    void LateUpdate()
    {

        if (transform.localPosition.y > min)
        {
            transform.localPosition += ALL.newVector3(0, min + -transform.localPosition.y, 0);
            GameObject.Find("shop_zarazka_dolna").GetComponent<fade_in_out_by_state>().state = 1;
            Invoke("zruz_ziaru_dolnu", 0.4f);
            dobeh = 0;

        }

        if (transform.localPosition.y < max)
        {
            transform.localPosition += ALL.newVector3(0, max + -transform.localPosition.y, 0);
            GameObject.Find("shop_zarazka_horna").GetComponent<fade_in_out_by_state>().state = 1;
            Invoke("zruz_ziaru_hornu", 0.4f);
            dobeh = 0;

        }
    }




    public void zruz_ziaru_dolnu()
    {
        GameObject.Find("shop_zarazka_dolna").GetComponent<fade_in_out_by_state>().state = 0;
    }

    public void zruz_ziaru_hornu()
    {
        GameObject.Find("shop_zarazka_horna").GetComponent<fade_in_out_by_state>().state = 0;
    }

































    void Update () {

        if (Shop_HideShow.open == true && enabled)
        {


            if (SystemZaznamenaniaKliknutia2.klik_first)
            {
                currpos = SystemZaznamenaniaKliknutia2.myPosition;
                oldpos = SystemZaznamenaniaKliknutia2.myPosition;

            }
            else if (SystemZaznamenaniaKliknutia2.klik_down)
            {

                currpos = SystemZaznamenaniaKliknutia2.myPosition;

                // A zero ratio is replaced with 1.5 so the division below stays finite.
                if (GameEngine.POMER_STRAN_ZARIADENI_KOEFICIENT == 0)
                {
                    GameEngine.POMER_STRAN_ZARIADENI_KOEFICIENT = 1.5f;

                }

                // With a ratio of 1.5, a 60-unit move gives dobeh = 60 / 6 = 10 and shifts the
                // list by 10 / 25 = 0.4.
                dobeh = (currpos.y - oldpos.y) / (GameEngine.POMER_STRAN_ZARIADENI_KOEFICIENT * 4f);
                transform.localPosition -= ALL.newVector3(0, dobeh, 0)/25f;
                oldpos = currpos;
            }

        }
    }
}
