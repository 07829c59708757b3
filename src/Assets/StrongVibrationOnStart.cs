/*
 * Sets GameEngine.tick_strong_vibration to true when this object wakes up.
 */
using UnityEngine;

public class StrongVibrationOnStart : MonoBehaviour
{
    void Awake()
    {

        GameEngine.tick_strong_vibration = true;
    }


}
