/*
 * Tints every child sprite pink when hellfire becomes available, restores white when it runs, and
 * hides the object after the base Stop.
 */
using UnityEngine;

public class HellfireController : EffectsController {

	public HellfireController() {}

	public void CanHellFire() {
		gameObject.SetActive(true);
		foreach (Transform child in transform) {
			child.GetComponent<SpriteRenderer>().color = new Color(251f / 255f, 96f / 255f, 228f / 255f);
		}	
	}

	public void RunHellFire() {
		foreach (Transform child in transform) {
			child.GetComponent<SpriteRenderer>().color = Color.white ;
		}
	}

	public override void Stop(){
		base.Stop();
		gameObject.SetActive(false);
	}
}
