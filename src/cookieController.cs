/*
 * Shows a cookie's bake level through its material, raw, baked or burned by itemSpec, and notifies
 * once on becoming baked and once on burning.
 */
using UnityEngine;

public class cookieController : objController {

	public Material raw;
	public Material baked;
	public Material burned;
	public float bakeness = 1;
	bool bakeMsgSend=false;
	bool burnedMsgSend=false;

	void Update () {
	
		if (itemSpec < 61){
			GetComponent<Renderer>().sharedMaterial=raw;
		} else if (itemSpec < 80){
			GetComponent<Renderer>().sharedMaterial=baked;

			if (!bakeMsgSend){
				gamegui.getNotification("Baked", itemName);
				bakeMsgSend=true;
			}
		} else  {

			GetComponent<Renderer>().sharedMaterial=burned;

			if (!burnedMsgSend){
				gamegui.getNotification("Burned", itemName);
				burnedMsgSend=true;
			}
		}

	
	}

	public void bake(float temp){
	
		if (temp > 60 ){
			// Grows by bakeness per second, e.g. 19 s at bakeness 1 takes itemSpec from 61 to 80.
			itemSpec+=Time.deltaTime*bakeness;
		}
	
	
	}



}
