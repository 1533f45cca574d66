/*
 * Initializes translations a tenth of a second after waking, then destroys its object.
 */
using UnityEngine;

public class CloudHandle : MonoBehaviour {
	
	void Awake () {
		Invoke("FakeAwake", 0.1f);
	}
	
	private void FakeAwake () {
		Translatable.Init();
		Destroy(this.gameObject);
	}
	
}
