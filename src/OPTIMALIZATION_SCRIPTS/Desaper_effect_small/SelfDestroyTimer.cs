/*
 * Destroys its GameObject after odpocet FixedUpdate steps, 100 by default. A start value of 0 or
 * less never destroys it.
 */
using UnityEngine;

public class SelfDestroyTimer : MonoBehaviour
{

    public int odpocet = 100;
    void Start()
    {

    }

    void FixedUpdate()
    {


        if (odpocet > 0)
        {

            odpocet--;
            if (odpocet == 0)
            {

                Destroy(gameObject);

                return;
            }
        }
    }
}
