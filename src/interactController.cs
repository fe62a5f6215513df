using UnityEngine;

/// <summary>
/// Base of the machines: an item handed to this machine is set on the first free interaction point.
/// </summary>
public class interactController : MonoBehaviour {

	public string state = "idle";
	public interactionPoint[] interactionPoints;

	void Update () {
		baseUpdate();
	}

	public void baseUpdate () {
		foreach (objController obj in FindObjectsOfType<objController>()){
			if (obj.rootObject != this.gameObject || System.Array.Exists(interactionPoints, p => p.item == obj.gameObject)){
				continue;
			}
			interactionPoint free = System.Array.Find(interactionPoints, p => !p.item);
			if (free){
				free.item = obj.gameObject;
			}
		}
	}
}
