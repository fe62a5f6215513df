/*
 * Runs a coffeemaker as a string state machine: an item on a point moves it from idle to ready,
 * the button moves ready to working, and working plays the run sound and starts a timed brew.
 * After the wait, a cup whose child shows the empty material is filled and set to itemSpec 100; if
 * not, the state becomes error, which the next Update resets to idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class coffeemakerButton : buttonController {
	

	
	// Update is called once per frame
	void Update () {
		if (Obj) {
			
			if (Obj.state =="doInteract"){
			
				if (parentObj.state=="ready"){
					parentObj.state="working";	
				}
				
				// Marks the press as handled so one press starts one brew.
				Obj.state ="interacted";
				
			}
		}
	}
}

public class objCoffeemaker: interactController {
	public AudioSource sndRunning;
	public AudioSource sndError;
	public Material CoffeeRegular;
	public Material empty;
	bool brewing;

	IEnumerator workingTime(){
		float waitTime=5.0f;
		if (sndRunning) {
				// The brew ends 5.3 s before the run sound's clip does, e.g. a 12 s clip gives a
				// 6.7 s wait.
				waitTime=(sndRunning.clip.length-5.3f);
				

		}
		yield return new WaitForSeconds(waitTime);
		brewing=false;



		foreach (interactionPoint point in interactionPoints){
			if (point.item){

				if (this.state=="working"){

					if(point.item.GetComponent<objController>().childObject &&
						point.item.GetComponent<objController>().childObject.GetComponent<Renderer>().sharedMaterial==empty){
			
						point.item.GetComponent<objController>().childObject.GetComponent<Renderer>().sharedMaterial=CoffeeRegular;
						point.item.GetComponent<objController>().itemSpec = 100;
						this.state="idle";
		
					}else{
						this.state="error";
					} 
				}
		
			} else {

				// A point without an item resets the machine to idle.
				this.state="idle";

			}
		}
	}

	void Update () {
		baseUpdate();
	
		foreach (interactionPoint point in interactionPoints){
			
			if (point.item){
			
				if (point.item.GetComponent<objController>().rootObject != this.gameObject){
					point.item=null; 
				}
			}
		}

		foreach (interactionPoint point in interactionPoints){
			if (point.item) {

	

					
				if (state == "idle") {
				
					state="ready";
				
				}
					
					
			}
		}
		
		if (state=="error") {
			state="idle";
		}


		if (state == "idle") {
		
		} else if (state == "ready") {

		
		


		} else if (state == "working") {

			if (sndRunning && !sndRunning.isPlaying) {
				sndRunning.Play();
				
			}

			// brewing allows only one timer coroutine per brew.
			if (!brewing){
				brewing=true;
				StartCoroutine(workingTime());
			}
			



		} else if (state == "done") {
			
		}
	}
}
