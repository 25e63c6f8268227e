/*
 * Shows only the near water renderer while something is inside this trigger and only the far one
 * otherwise, starting from Awake.
 */
using UnityEngine;

public class ShowOnlyOneWaterObject : MonoBehaviour {
public GameObject nearWaterObject;
public GameObject farWaterObject;
public bool near;

void Awake () {
UpdateVisibility();
}

void OnTriggerEnter () {
near = true;
UpdateVisibility();
}

void OnTriggerExit () {
near = false;
UpdateVisibility();
}

public void UpdateVisibility () {
nearWaterObject.renderer.enabled = near;
farWaterObject.renderer.enabled = !near;
}
}
