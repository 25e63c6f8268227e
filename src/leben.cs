using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class leben : MonoBehaviour {
private Text txt;
public Image im;
public int v = 3;
public int zeitdauerlebenrot = 7;
public bool canCallFunction = true;

void Start () {
txt = GetComponent<Text>();
}

void Update () {
float lerp = Mathf.PingPong(Time.time, 0.3f) / 0.3f;
Color col = Color.Lerp(Color.white, Color.red, lerp);
txt.text = v.ToString();
// For the first 3 seconds after load leben is forced true, so early crashes cost no life.
if (Time.timeSinceLevelLoad <3) {
spiel.leben = true;
}
// Losing the last life ends the game.
if (v == 0) {
spiel.gameover = true;
}
// canCallFunction lets each crash start Wait only once: one life lost, then zeitdauerlebenrot
// seconds of red blinking.
if (spiel.leben == false && canCallFunction == true) {
StartCoroutine(Wait(zeitdauerlebenrot));
}
if (spiel.leben == false) {
txt.color = col;
im.color = col;
} else {
txt.color = Color.white;
im.color = Color.white;
}
}

public IEnumerator Wait(float time) {
    v--;
    // do not let another call to Wait() happen until we're done waiting
    canCallFunction = false;
     
    Debug.Log("time started");
     
    // wait as long as we've been told to
    yield return new WaitForSeconds(time);
     
    Debug.Log("time ended");
     
    // reset the flag to allow another call to Wait()
    canCallFunction = true;
     spiel.leben = true;
     
}
}
