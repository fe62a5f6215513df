/*
 * Drives pickable items by the string state on each FixedUpdate. A held item registers itself as
 * holdObj on its holder's PlayerController or npcController, then becomes heldTool, heldItem or
 * heldNPC; heldItem follows the camera with SmoothDamp and reads mouse input to drop, throw, move
 * or straighten it, while heldNPC follows the NPC. Leaving heldTool or heldItem clears the
 * player's hold.
 */
using UnityEngine;

public class objController : MonoBehaviour {

	public string state = "idle";
	public bool targeted;
	public GameObject outline;

	public GameObject rootObject;
	public GameObject childObject;
	public GameObject particleObject;
	public float smoothTime = 0.1f;
	public float objDistance = 1f;
	public bool interactSet = false;


	public float itemHealth=100;
	public float itemContents=100; //For coffee/milk etc
	/// <summary>
	/// Generic per-item measure: cookies read it as bake level, cups as what is left to drink, and
	/// the coffeemaker sets it to 100 when it fills a cup.
	/// </summary>
	public float itemSpec=100;
	public float itemQuality=1.0f;
	public float itemValue=1.0f; // For customer cash
	public float itemXP = 1.0f;

	public bool isTool=false;
	public bool alwaysLock=false;

	public bool isServeTab;
	public string itemName;

	[HideInInspector] public guiController gamegui;


	Vector3 holdVelocity = Vector3.zero;
	
	public AudioSource sndPickup;
	public AudioSource sndPlace;

	private LineRenderer gravLine;
	
	float objDistanceMin = 0.5f;
	float objDistanceMax=1.8f;
	/// <summary>
	/// State from the previous FixedUpdate, used to detect leaving a held state; it is null until
	/// the first step ends.
	/// </summary>
	string lastState;

	/// <summary>
	/// Seconds the right mouse button has been held in the current press; zero means no press is in
	/// progress.
	/// </summary>
	float dropCounter;


	// Use this for initialization
	void Start() {
	
		baseStart();
	
	}
	
	void baseStart() {
	
		// Needs an object tagged GameController that carries a guiController, or this throws.
		gamegui = GameObject.FindGameObjectWithTag("GameController").GetComponent<guiController>();
		gravLine=this.GetComponent<LineRenderer>();
	
	}
	
	void FixedUpdate() {

		if (state == "idle") {


			if (outline) {
				outline.GetComponent<MeshRenderer>().enabled=false;

			}


		} else if (state == "held") {
			
			// Without a rootObject, or with one that has neither controller, a non-tool item stays
			// held and logs on every step.
			if (rootObject) {
				

				if (rootObject.GetComponent<PlayerController>()) {
					
					rootObject.GetComponent<PlayerController>().holdObj=this.gameObject;
					
				} else if (rootObject.GetComponent<npcController>()) {

					rootObject.GetComponent<npcController>().holdObj=this.gameObject;

				} else {

					print ("Init without playerController nor npcController!");

				}

			} else {
				
				print ("Init without rootObject!");
				
			}


			if (sndPickup){

				if (!sndPickup.isPlaying)
				{

						sndPickup.Play();
				
				}
			}

			if (isTool) {
				
				state = "heldTool"; //Player tools has static locations, whereas the holdbehaviour is also active for the items holded.
			
			} else {

				if (rootObject) {
					if (rootObject.GetComponent<PlayerController>()) {

						state = "heldItem";
				
					}
					 // This is not an else, so a holder with both controllers ends in heldNPC.
					 if (rootObject.GetComponent<npcController>()) {

						state = "heldNPC";

					}
		
				}

			}

			// Cleared so the next interacting state repeats its one-time setup.
			interactSet=false;

		} else if (state == "heldItem") {
			
			if (GetComponent<Rigidbody>()) { 
			
				GetComponent<Rigidbody>().useGravity = false;
				
			}

			RaycastHit hit;
			if ((gravLine) && (Physics.Raycast(this.transform.position, Vector3.down, out hit))){
			
			    Debug.DrawLine(this.transform.position, hit.point, Color.red, 2);
				gravLine.enabled=true;
				gravLine.SetPosition(0, this.transform.position);
			    gravLine.SetPosition(1, hit.point);
			
			}

			// The target sits objDistance along the camera's forward from the holder, raised by
			// the camera's world y less 0.25, e.g. 1.45 for a camera at 1.7, on top of the
			// holder's own y.
			Vector3 targetPos = (rootObject.transform.position + Camera.main.transform.forward * objDistance) 
			+new Vector3(0, Camera.main.transform.position.y-0.25f, 0);


			this.transform.position = Vector3.SmoothDamp (this.transform.position, targetPos, ref holdVelocity, smoothTime);

			Vector3 LookVector=Camera.main.transform.position;
			// Uses the camera's x and z at a fixed height of 1.5, so camera pitch does not turn
			// the item.
			LookVector.y=1.5f;
			this.transform.LookAt(LookVector);

	
			if (Input.GetMouseButton(1)){
				dropCounter+=Time.deltaTime;
			}
			// A release under 0.5 s drops; longer throws with the held time, e.g. 1 s gives a
			// force of 30.
			// FixedUpdate can miss the up event, so the held time tells.
			if (!Input.GetMouseButton(1) && dropCounter>0)
			{
				if (dropCounter<0.5f){
					dropItem();
				}else{
					throwItem(dropCounter);
				}	

				dropCounter=0;					
			
			}
			if (Input.GetAxis("Mouse ScrollWheel") > 0f ) // wheel up
		 	{ 
				objDistance+=0.1f;    			
		 	}
		 	if( Input.GetAxis("Mouse ScrollWheel") < 0f ) // wheel down
		 	{ 
				objDistance-=0.1f;   
			}
			// Each wheel notch moves the item by 0.1, kept within 0.5 to 1.8.
			objDistance = Mathf.Clamp(objDistance, objDistanceMin, objDistanceMax);
		
			if (Input.GetKey(KeyCode.F) || alwaysLock) {
				lockRotate();
			}
		} else if (state == "heldNPC") {
			
			if (GetComponent<Rigidbody>()) { 
				
				GetComponent<Rigidbody>().useGravity = false;
				
			}
			
			
			// Items held by an NPC float objDistance ahead of it, 1.5 above its origin, with
			// rotation reset on every step.
			Vector3 targetPos = (rootObject.transform.position + rootObject.transform.forward * objDistance) 
				+new Vector3(0, 1.5f, 0);
			
			this.transform.position = Vector3.SmoothDamp (this.transform.position, targetPos, ref holdVelocity, smoothTime);
			
			lockRotate();
		} else if (state=="interacting") {

			if (rootObject) { 

				if (!interactSet){

				lockRotate();

				if (GetComponent<Rigidbody>()) { 
					
					GetComponent<Rigidbody>().useGravity = true;
					
				}
				interactSet=true;
				}
				




			
			}

		} else if (state=="doInteract") {

			
		}else if (state=="interacted") {
			
		

			
		}

		
	
		if (targeted && outline) {
		
				outline.GetComponent<MeshRenderer>().enabled=true;
		
		} else { 
				if (outline) {
			outline.GetComponent<MeshRenderer>().enabled=false;
				
			}
		}



		if (gravLine) {


			if (gravLine.enabled) {
				// Only heldItem updates the line's ends, so the line is hidden in any other state.
				if (state!="heldItem") {
								
					gravLine.enabled=false;
								
				}

			}

			

		}

		if (lastState!=null) {

			if (lastState!=state) { //The state has changed!
				
				// Leaving a player hold clears the player's holdObj and rootObject; an NPC holder
				// is left as it is.
				if (lastState=="heldTool" || lastState=="heldItem") {
					
					if (rootObject) {

						if (rootObject.GetComponent<PlayerController>()) {
							
							rootObject.GetComponent<PlayerController>().holdObj=null;

							rootObject=null;
							
						}

					}
					
				}	
				
			} 

		}
		
		lastState=state;

		// An item that is its own rootObject is detached and given gravity again.
		if ((rootObject)&& (rootObject==this.gameObject)){
			print ("I've prevented spacecups!");
			rootObject=null;
			GetComponent<Rigidbody>().useGravity=true;
		}




	}
	public void OnCollisionEnter(Collision collision) 
	{
		// Plays only after the first second of the level, and only when the item has no holder or
		// rests on an objController that is not a serve tab; a player or NPC holder gives no
		// sound.
		if ((Time.timeSinceLevelLoad>1.0f)&& (sndPlace)) {
			if ((rootObject)&& (rootObject.GetComponent<objController>()) && (!rootObject.GetComponent<objController>().isServeTab)){
				if (!sndPlace.isPlaying)
				{	
					sndPlace.Play();
					
				}
			}else if (!rootObject){
				if (!sndPlace.isPlaying)
				{	
					sndPlace.Play();
					
				}
				
			}
		}
	}




	public void lockRotate(){
		this.transform.localRotation=Quaternion.identity;
		if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().freezeRotation=true;
			GetComponent<Rigidbody>().freezeRotation=false;
		}
			
	}

	public void dropItem(){
		state = "idle";
		print ("Dropping");
	
		if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().useGravity=true;
		}


		if (rootObject.GetComponent<PlayerController>()) {
				
			rootObject.GetComponent<PlayerController>().holdObj=null;
			
		} else if (rootObject.GetComponent<npcController>()) {
			
			rootObject.GetComponent<npcController>().holdObj=null;
			
		}


		rootObject=null;
	}

	public void throwItem(float force){
		state = "idle";
		print ("Throwing");
	
		if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().useGravity=true;
		}		
		// Held seconds become force at 30 per second, pushed opposite the item's forward, which
		// faces the camera; e.g. 0.8 s gives 24.
		force*=30;
		GetComponent<Rigidbody>().AddForce(this.transform.forward*-1*force);
	

		if (rootObject.GetComponent<PlayerController>()) {
				
			rootObject.GetComponent<PlayerController>().holdObj=null;
			
		} else if (rootObject.GetComponent<npcController>()) {
			
			rootObject.GetComponent<npcController>().holdObj=null;
			
		}
	
		rootObject=null;
		
	}

	public void bake(float temp){

		// The base version only logs and changes no item values.
		print ("nothingbake"+Time.deltaTime.ToString());

	}

		
}
