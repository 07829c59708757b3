/*
 * Every fixed step copies the parent's SpriteRenderer color onto this object's SpriteRenderer.
 */
using UnityEngine;

public class copy_sr_color_of_parent : MonoBehaviour {

	SpriteRenderer psr, sr;

	void Start () {
		psr = base.transform.parent.GetComponent<SpriteRenderer>();
		sr = base.transform.GetComponent<SpriteRenderer>();
	}

	void FixedUpdate(){
		sr.color = psr.color;
	}

}
