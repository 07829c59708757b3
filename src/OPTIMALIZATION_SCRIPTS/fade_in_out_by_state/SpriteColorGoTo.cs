/*
 * Eases the sprite's colour toward color_to_go on each FixedUpdate, starting from the colour it
 * had at Awake.
 */
using UnityEngine;

public class SpriteColorGoTo : MonoBehaviour
{
    SpriteRenderer sr;
    Color c;
    public Color color_to_go;
    public float speed;
    public float speed_multiplier = 1;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        c = sr.color;
    }

    void FixedUpdate()
    {

        // Each step closes 1/(9+speed) of the remaining gap. Speed 0 gives 1/9, and
        // speed_multiplier compounds speed on every step.
        speed *= speed_multiplier;
        c.r = (c.r * (8 + speed) + color_to_go.r) / (9 + speed);
        c.g = (c.g * (8 + speed) + color_to_go.g) / (9 + speed);
        c.b = (c.b * (8 + speed) + color_to_go.b) / (9 + speed);
        c.a = (c.a * (8 + speed) + color_to_go.a) / (9 + speed);

        sr.color = c;
    }
}
