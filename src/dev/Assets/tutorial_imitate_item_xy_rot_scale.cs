/*
 * Each fixed tick, copies the target's x and y position, rotation and world scale, keeping its own
 * z.
 */
using UnityEngine;

public class tutorial_imitate_item_xy_rot_scale : MonoBehaviour {

	public Transform target;

	public void tick () {
		transform.position = ALL.newVector3(target.position.x, target.position.y, transform.position.z);
		transform.rotation = target.rotation;
		transform.localScale = target.lossyScale;
	}

	void FixedUpdate () {
		if (target != null){
			tick();
		}
	}
}
