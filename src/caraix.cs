/*
 * Drives an AI car by translating its parent forward along local z at min+speed+subwayextraspeed.
 * Within 120 units of the player, it stops when a forward raycast hits a blocking object. Once it
 * is farther than 400+subwaymulti from the player, it is moved to the other side of the player.
 * Hitting the player can push the player back and play a sound, and it halts the car for ten
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class caraix : MonoBehaviour {
public Transform play;
private float speed;
public int randomweite;
public int subwayextraspeed;
private int subwaymulti = 100;
private int min = 15;
private int max = 30;
public GameObject sourceGO;
public bool raycastsparen;

void Start() {
sourceGO = GameObject.Find("audio2");
// The integer overload is used, so speed is 0 to 14 and min+speed is 15 to 29 before
// subwayextraspeed is added.
speed = Random.Range(0,max-min);
}

IEnumerator OnCollisionEnter (Collision col) {
    if(col.gameObject.tag == "Player")
    {
         if (Vector3.Dot(col.contacts[0].normal, col.relativeVelocity) > 20) {
            Vector3 forceVec = -col.rigidbody.velocity.normalized  *50*col.relativeVelocity.magnitude;
         col.rigidbody.AddForce (forceVec, ForceMode.Acceleration);
        sourceGO.audio.Play (); }
        // With speed at -min, min+speed is zero, so only subwayextraspeed moves the car; after ten
        // seconds, speed = min gives 15+15 = 30.
        speed = min * -1;
        yield return new WaitForSeconds (10);
    speed = min;
    }
}
 
void Update () {
raycastsparen = false;
if (Vector3.Distance(transform.parent.position, play.transform.position) < 120) {
    RaycastHit hit;
    Vector3 fwd = transform.TransformDirection(Vector3.forward);
    if (Physics.Raycast (transform.position, fwd, out hit, 10)){
        if (hit.collider.gameObject.name != "collider" && hit.collider.gameObject.tag != "Car" && hit.collider.gameObject.name != "checkpoint")
        raycastsparen = true;
}
}

if (raycastsparen) {
if (speed > 0) {
speed = 0; }
} else {
transform.parent.Translate(0,0,Time.deltaTime*(min+speed+subwayextraspeed));
if (Vector3.Distance(transform.parent.position, play.transform.position) > 400+subwaymulti) {
if (transform.parent.position.x > play.transform.position.x) {
Vector3 pos = transform.parent.position;
pos.x = (play.transform.position.x-(300+subwaymulti+randomweite));
transform.parent.position = pos;
}
}
}
if (Vector3.Distance(transform.parent.position, play.transform.position) > 400+subwaymulti) {
if (transform.parent.position.x < play.transform.position.x) {
Vector3 pos = transform.parent.position;
pos.x = (play.transform.position.x+(300+subwaymulti)+randomweite);
transform.parent.position = pos;
speed = Random.Range(0,max-min);
randomweite = Random.Range(0,800);
}
}
}
}
