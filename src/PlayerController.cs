using UnityEngine;

/// <summary>
/// The player's hand: targets what the camera looks at within reach, and on a left click presses a button,
/// hands the held item to a machine or picks an item up. Dropping and throwing stay in objController.
/// </summary>
public class PlayerController : MonoBehaviour {

	public GameObject holdObj;
	public float reach = 3f;
	objController target;

	void Update () {
		// While something is held only the machines' parts (moved to objInteractions) can be hit, never the held item.
		int mask = 1 << LayerMask.NameToLayer(holdObj ? "objInteractions" : "Interactable");
		RaycastHit hit;
		Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, reach, mask);

		if (target){
			target.targeted = false;
		}
		target = hit.collider ? hit.collider.GetComponent<objController>() : null;
		if (target){
			target.targeted = true;
		}

		if (!hit.collider || !Input.GetMouseButtonDown(0)){
			return;
		}
		buttonController button = hit.collider.GetComponent<buttonController>();
		interactController machine = hit.collider.GetComponentInParent<interactController>();
		if (button){
			button.Obj.state = "doInteract";
		} else if (holdObj){
			if (machine){
				objController item = holdObj.GetComponent<objController>();
				item.rootObject = machine.gameObject;
				item.state = "interacting";
				holdObj = null;
			}
		} else if (target){
			target.rootObject = this.gameObject;
			target.state = "held";
		}
	}
}
