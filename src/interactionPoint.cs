/*
 * Snaps an item held by the interaction controller ct onto this point and lets go of it once the
 * item's rootObject is no longer ct.
 */
using UnityEngine;

public class interactionPoint : MonoBehaviour {

	public GameObject item;
	public bool itemLocked = false;
	bool itemSet = false;
	public bool enableGrav = false;
	public interactController ct;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
		if (item){


			if (item.GetComponent<objController>().rootObject != ct.gameObject){
				item=null; 
				itemSet = false;
			}else if (!itemSet){

				item.transform.position=this.transform.position;

				item.GetComponent<objController>().lockRotate();

				// With gravity off, itemSet stays false, so the item is re-snapped every frame;
				// with gravity on it is placed only once.
				if(enableGrav){
					item.GetComponent<Rigidbody>().useGravity = true;
					itemSet = true;
				}else{
					item.GetComponent<Rigidbody>().useGravity = false;
					itemSet = false;
				}
			}
		}



		if (ct.state == "idle") {

		} else if (ct.state == "ready") {


		} else if (ct.state == "working") {
			itemLocked = true;


		} else if (ct.state == "done") {
			
			

		}




	}






}
