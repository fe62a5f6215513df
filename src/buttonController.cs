using UnityEngine;

/// <summary>
/// Base of the buttons: Obj is the button's own item that the player presses, parentObj its machine.
/// </summary>
public class buttonController : MonoBehaviour {

	public objController Obj;
	public interactController parentObj;
}
