using UnityEngine;

public class npcController : MonoBehaviour {

	public GameObject holdObj;
}
