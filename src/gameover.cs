/*
 * Only exposes a UI Text field and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameover : MonoBehaviour {
public Text txt;
}
