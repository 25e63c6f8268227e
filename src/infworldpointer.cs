/*
 * Each frame, copies the truck's x and z onto this object and keeps its own height.
 */
using UnityEngine;

public class infworldpointer : MonoBehaviour {
public Transform truck;
void Start () {

}

void Update () {
if (truck) {
Vector3 pos = transform.position;
pos.x = truck.transform.position.x;
pos.z = truck.transform.position.z;
transform.position = pos;
}
}
}
