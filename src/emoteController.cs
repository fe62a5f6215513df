/*
 * Shows a canvas of emotion images above a character: when active is set, Update tints every child
 * Image with the material for emotion and runs a two-second coroutine that shakes and raises the
 * canvas, then hides it and clears active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using DG.Tweening;
using UnityEngine.UI;

public class emoteController : MonoBehaviour {

	Component[] images;
	
	[HideInInspector] public bool active = false;
	/// <summary>
	/// Keeps Update from starting a second coroutine while one runs; it is cleared together with
	/// active when the coroutine ends.
	/// </summary>
	bool isEmoting=false;



	IEnumerator doEmotes(){
		
		GetComponent<Canvas>().enabled = true;

		print ("Emoting..");

		transform.DOShakeScale(2.0f, 0.2f, 2, 45, true);
		transform.DOMoveY(transform.position.y + 1, 1, false);



	    yield return new WaitForSeconds(2);
		GetComponent<Canvas>().enabled = false;
		// Moves back down by the 1 unit the first tween raised.
		transform.DOMoveY(transform.position.y - 1, 1, false);
		active=false;
		isEmoting=false;
	}

	public string emotion;
	public Material emMatHappy;
	public Material emMatAngry;
	public Material emMatSad;

	void Awake() {
		GetComponent<Canvas>().enabled = false;
		images = GetComponentsInChildren(typeof(Image));

		DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(200, 10);


	}

	void Update () {

	
		if (active && !isEmoting){
			isEmoting=true;
			setEmotes(emotion);
			StartCoroutine(doEmotes());
		}
	}
	private void setEmotes (string emotion){
		Material emotionMat;


		switch (emotion) {
			
			case "angry":
				emotionMat = emMatAngry;
				break;
			
			case "happy":
				emotionMat = emMatHappy;
				break;
			
			case "sad":
				emotionMat = emMatSad;
				break;
			
			// Unknown emotions fall back to the happy material.
			default: 
				emotionMat = emMatHappy;
				break;
		}
		
		
		foreach (Image image in images) {
			image.material = emotionMat;
		}
		

	}



}
