/*
 * Follows Shop_HideShow's shared open flag each physics step, easing this object's y a tenth of
 * the way toward _open or _closed.
 */
using UnityEngine;

public class Shop_HideShow2: MonoBehaviour
{

	public bool open;
    public Vector3 _open;
    public Vector3 _closed;

	private Vector3 selected;

	// Use this for initialization
	void start () {
	
        selected = _closed;
	}

//vysunutie menu
	void FixedUpdate () {
	
		open = Shop_HideShow.open;

		if(open == true){
            selected = _open;
		}else{
            selected = _closed;
		}

        // With no stop threshold, y keeps closing in on the target, e.g. from 0 toward 10 it goes
        // to 1, then 1.9.
        transform.position = ALL.newVector3(transform.position.x, (transform.position.y * 9 + selected.y) / 10, transform.position.z);
	}
}
