/*
 * Each physics step, slides this object along z toward _open or _closed according to the static
 * open flag, and enables or disables every box and sphere collider under the object named shop_all
 * to match.
 */
using UnityEngine;

public class Shop_HideShow: MonoBehaviour
{

	/// <summary>
	/// Static, so Shop_HideShow2 reads this same shared state.
	/// </summary>
	public static bool open;
    public Vector3 _open;
    public Vector3 _closed;

    public Vector3 selected;

	BoxCollider[] colliders;
	SphereCollider[] colliders2;

	// Use this for initialization
	void Start () {
		open = false;
        selected = _closed;
        transform.position = ALL.newVector3(transform.position.x, transform.position.y, selected.z);
	}


	void FixedUpdate () {

		if(open == true){
			selected = _open;
			setAllButtonsInMainHangarActive("shop_all", true);
		}else{
			selected = _closed;
			setAllButtonsInMainHangarActive("shop_all", false);
		}
		
        if (Mathf.Abs(transform.position.z - selected.z) > 0.5f)
        {
            // Moves z one eleventh of the remaining gap per step, e.g. from 0 toward 11 it goes to
            // 1, then about 1.9.
            transform.position = ALL.newVector3(transform.position.x, transform.position.y, (transform.position.z * 10 + selected.z) / 11);
        }
	}
	


	public void setAllButtonsInMainHangarActive(string parent, bool active){
		
		colliders = GameObject.Find(parent).GetComponentsInChildren<BoxCollider>() ;
		foreach(BoxCollider col in colliders){
			col.enabled = active;
		}
		
		colliders2 = GameObject.Find(parent).GetComponentsInChildren<SphereCollider>() ;
		foreach(SphereCollider col2 in colliders2){
			col2.enabled = active;
		}
	}
}
