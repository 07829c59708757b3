using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component does nothing.
/// </summary>
public class ps_light_anim_size : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
           
	}
	
    // Update is called once per frame
    void Update()
    {
	}
}
