/*
 * Adds its object to SLOTS.item_pooling below y -2, then disables itself.
 */
using UnityEngine;

public class Recycle : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void FixedUpdate () 
	{
		if(this.transform.position.y<-2f){SLOTS.item_pooling.Add(this.gameObject);this.enabled=false;}
	}
}
