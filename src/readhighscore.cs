/*
 * Shows the saved PlayerPrefs highscore, which is 0 if unset, on this Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class readhighscore : MonoBehaviour {

public Text txt;


void Start () {
 txt = GetComponent<Text>();
 txt.text = "Highscore: "+PlayerPrefs.GetInt("highscore");

}
}
