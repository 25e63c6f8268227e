/*
 * Applies the textures chosen by spiel.colorcar to the car materials at start. If the car falls
 * below untergrenze, it is put two units above that limit with only its yaw kept. Hitting an
 * object named Cube clears spiel.leben.
 */
using UnityEngine;

public class maincaruntergrenze : MonoBehaviour {

public float untergrenze;
public Material carmat;
public Material carmat2;
public Texture[] tex;
public Texture[] tex2;
void Start () {
carmat.mainTexture = tex[spiel.colorcar];
if (carmat2)
    carmat2.mainTexture = tex2[spiel.colorcar];
Resources.UnloadUnusedAssets();
}

void Update () {
if (transform.position.y < untergrenze) {
    Vector3 pos = transform.position;
    pos.y = untergrenze+2;
    transform.position = pos;
    transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y,0);
}
}
void OnCollisionEnter(Collision collision) {
if (collision.transform.name == "Cube") {
spiel.leben = false;    	
}
}
}
