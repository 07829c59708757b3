/*
 * Each shop item watches for a quick click while the shop is open. It raycasts from the shop
 * camera and opens its mission through Button when the click lands on it, as long as buying is not
 * blocked.
 */
using UnityEngine;

public class itemScript : MonoBehaviour {

	
	public static int unable_to_buy_timer;
	
	Ray ray;
	RaycastHit hit;
	public bool buy_all;
	
	/// <summary>
	/// Static and shared by all items, so each instance's Start reassigns the same camera.
	/// </summary>
	public static Camera sc;
	public	static bool disable_itemScripty;
	
	void Start () {
		sc = GameObject.Find("shop_camera").GetComponent<Camera>();
	
	}
	
	void Update () {
		
		
		if (Shop_HideShow.open){
			
			// A nonzero click_down_and_up_fast marks a fast press and release; a zero vector means
			// no click this frame.
			if (SystemZaznamenaniaKliknutia2.click_down_and_up_fast != Vector2.zero){
			
			ray = sc.ScreenPointToRay(Input.mousePosition);
			Physics.Raycast(ray, out hit);
			
			if (hit.collider != null && hit.collider.gameObject == gameObject){
				
				
				// Both unable_to_buy_timer and disable_itemScripty are static, so they block every
				// item at once.
				if (unable_to_buy_timer == 0 && !disable_itemScripty)
				
				Button.open_selected_mission(gameObject);
				
				
				
			}
			
			}
		}
		
	}
}
