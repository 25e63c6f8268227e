/*
 * Counts down countDownSeconds from Awake and writes the rest as MM:SS into this object's Text. In
 * the last minute, it flashes the text and image between white and red, and it sets spiel.gameover
 * when the rest reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class countdown : MonoBehaviour {
private Text countd;
public Image im;
private float startTime;
private int restSeconds;
private int roundedRestSeconds;
private int displaySeconds;
private int displayMinutes;
public int countDownSeconds;


void Awake () {
startTime = Time.time;

}

void Start() {
countd = GetComponent<Text>();
}

void Update () {
float t = Time.time - startTime;
restSeconds = (int)(countDownSeconds - t);
    if(restSeconds < 60) {
    float lerp = Mathf.PingPong(Time.time, 0.3f) / 0.3f;
    Color col = Color.Lerp(Color.white, Color.red, lerp);
    countd.color = col;
    im.color = col;
}
    if(restSeconds == 0) {
        print ("Time is Over");
spiel.gameover = true;
}
roundedRestSeconds = Mathf.CeilToInt(restSeconds);
// For example, 125 seconds left gives 2 minutes and 5 seconds, shown as 02:05.
displaySeconds = roundedRestSeconds % 60;
displayMinutes = roundedRestSeconds / 60;
countd.text = string.Format("{0:00}:{1:00}",displayMinutes, displaySeconds);

}
}
