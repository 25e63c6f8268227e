/*
 * Switches between an outer and an inner object. The inner one is shown just after start, and each
 * fakecar call alternates them, with odd calls showing the outer one.
 */
using UnityEngine;
using System.Collections;

public class carfakewechsel : MonoBehaviour {
private int i;
public GameObject ausen;
public GameObject innen;


IEnumerator Start () {
yield return new WaitForSeconds(0.01f);
ausen.SetActiveRecursively(false);
innen.SetActiveRecursively(true);
}

public void fakecar () {
i++;
if (i%2 == 1) {
ausen.SetActiveRecursively(true);
innen.SetActiveRecursively(false);
} else {
ausen.SetActiveRecursively(false);
innen.SetActiveRecursively(true);
}
}
}
