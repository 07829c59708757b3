/*
 * Turns the object each frame so its local down axis points at where "WORLD" stood at Awake; after
 * inverse() it instead eases toward its heading flipped 180 degrees.
 */
using UnityEngine;

public class RotateToBall : MonoBehaviour
{
    public GameObject ball;
    public Vector3 pos;
    private bool mode; // true = inverce +
    private float rot;

    private void Awake()
    {
        ball = GameObject.Find("WORLD").gameObject;
        pos = ball.transform.position;
    }
    private void Update()
    {
        if (!mode) transform.eulerAngles = ALL.newVector3(0, 0, Mathf.Atan2(pos.y - transform.position.y, pos.x - transform.position.x) * 180 / Mathf.PI + 90);
        else transform.Rotate(Vector3.forward, Mathf.DeltaAngle(transform.eulerAngles.z, rot) / 40);
    }

    public void inverse()
    {
        mode = true;
        rot = transform.eulerAngles.z + 180;
    }
}
