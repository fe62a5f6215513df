using Pathfinding.Ionic.Zip;
using UnityEngine;

public class furnitureController : MonoBehaviour {

	public GameObject npcLocation; // if occupied, this is where the npc will sit/stand/interact at. 
	/// <summary>
	/// Reservation and presence are separate fields, so a seat can be reserved by one object while
	/// another is there.
	/// </summary>
	public GameObject reservedBy;
	public GameObject isThere;
	/// <summary>
	/// Plain text state, so comparisons elsewhere must match this exact spelling.
	/// </summary>
	public string state = "idle";
	public interactController interactController;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}


}
