/*
 * While time runs, adds points from the speed of carrid's first child and shows a tenth of them as
 * the score. It saves any higher score to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour {
private Text txt;
public GameObject carrid;
private float points;
private Transform carridx;


void Start () {
txt = GetComponent<Text>();
}

void Update () {
if (!carridx) {
    carridx = carrid.transform.GetChild(0);
}
float runscore = Mathf.Round(points*0.1f);
if (Time.timeScale > 0) {
// For example, at speed 50 a frame adds 5 points, while at speed 100 it adds 50.
if (carridx.rigidbody.velocity.magnitude < 80)
 points += Mathf.RoundToInt (Mathf.Abs(carridx.rigidbody.velocity.magnitude*0.1f));
else
 points += Mathf.RoundToInt(Mathf.Abs(carridx.rigidbody.velocity.magnitude*0.5f));
runscore = Mathf.Round(points*0.1f);

spiel.score = (int)runscore;
if (spiel.score > PlayerPrefs.GetInt("highscore"))
 PlayerPrefs.SetInt("highscore", spiel.score);
}
txt.text = "Score: "+ runscore;
}
}
