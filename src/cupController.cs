/*
 * While a cup has contents, health and itemSpec above zero, it shows particles, drains itemSpec by
 * 2 per second and notifies once.
 */
using UnityEngine;

public class cupController : objController {

	public Material matEmpty;
	public Material CoffeeRegular;
	bool readyMsgSend=false;

	void Update () {


		if ((itemContents>0) &&( itemHealth>0) &&( itemSpec>0)){
			particleObject.SetActive(true);
			itemSpec-=2*Time.deltaTime;
			
			if (!readyMsgSend){
				gamegui.getNotification("Drink", "Coffee");
				readyMsgSend=true;
			}
			


		} else { particleObject.SetActive(false);}

		
	
	}
}
