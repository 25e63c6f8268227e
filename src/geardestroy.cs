/*
 * At start, sets this object's height to 2 when spiel.transmis is set.
 */
using UnityEngine;

public class geardestroy : MonoBehaviour {

void Start () {
if (spiel.transmis) {
Vector3 pos = transform.position;
pos.y = 2;
transform.position = pos;
}
}

void Update () {

}
}
