/*
 * Furniture controller subclass whose own Start and Update do nothing.
 */
using Pathfinding.Ionic.Zip;
using UnityEngine;

public class barController : furnitureController {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
