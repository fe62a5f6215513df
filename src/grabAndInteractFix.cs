/*
 * Each frame, moves this object to the object-interaction layer while the player holds something,
 * and to the interactable layer otherwise.
 */
using UnityEngine;

public class grabAndInteractFix : MonoBehaviour {
	private PlayerController player;
	private LayerMask interactable;
	private LayerMask objInteraction;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		// Layer indices are looked up once here and reused every frame.
		interactable = LayerMask.NameToLayer("Interactable");
		objInteraction = LayerMask.NameToLayer("objInteractions");
	}

	// Update is called once per frame
	void Update () {
		if (player.holdObj) {
			gameObject.layer = objInteraction;
		} else {
			gameObject.layer = interactable;
		}
	}
}
