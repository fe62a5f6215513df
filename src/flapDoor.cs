/*
 * On start, globally stops physics collisions between layer 28 and layers 27 and 0.
 */
using Pathfinding.Ionic.Zip;
using UnityEngine;

public class flapDoor : MonoBehaviour {

    void Start() {
        Physics.IgnoreLayerCollision(27, 28);
        Physics.IgnoreLayerCollision(0, 28);
    }

    void Update() {

    }
}
