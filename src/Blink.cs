/*
 * Flashes the object's renderer, visible for 0.8 seconds and hidden for 0.4, repeating. Any time
 * left below zero is dropped at each switch.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	private Vector3 newSize ;

	private float timer = 0.8f;
	private bool isVisible = true;

	// Use this for initialization
	void Start () {
		newSize = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (isVisible && timer < 0) {
			isVisible = false;
			timer = 0.4f;
			gameObject.renderer.enabled = isVisible;
			newSize.x +=0.1f;
			newSize.y +=0.1f;
		}
		if (!isVisible && timer < 0) {
			isVisible = true;
			timer = 0.8f;
			gameObject.renderer.enabled = isVisible;
		}
	}
}
