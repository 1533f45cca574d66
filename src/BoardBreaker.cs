using UnityEngine;
using System.Collections;

/// <summary>
/// Board that stays kinematic until a named vehicle part hits it hard enough, then drops after a
/// delay.
/// </summary>
public class BoardBreaker : MonoBehaviour {
	
	public int DestructionLimit = 5;
	public float DestructionWait = 0.1f;
	public bool FrontTireTriggered;
	public bool RearTireTriggered;
	public bool BodyTriggered;
	public bool BoardDropsOnly = true;
	
	[Space(10)]
	
	public bool BoardGroupTrigger;
	public float GroupCollapseWait = 0.1f;
	public int BoardGroupNumber = 1;
	
	private bool breaking = false;
	
	void Update() {
		// Group trigger boards are never destroyed here, since destroying this object would also
		// stop its running coroutines.
		if (transform.position.y < -50 && !BoardGroupTrigger) {
			Destroy(gameObject);
		}
	}
	
	// we need to wait a moment before we make it drop
	void OnCollisionEnter2D(Collision2D collision) {
		// The check is strict, so with a limit of 5 a hit at exactly 5 does not break the board.
		if(collision.relativeVelocity.magnitude > DestructionLimit)
		{
			// Matches the exact GameObject name, and that part's flag must also be enabled.
			if ((string.Compare("Rear Tire", collision.transform.name) == 0 && RearTireTriggered) ||
				(string.Compare("Front Tire", collision.transform.name) == 0 && FrontTireTriggered) ||
				(string.Compare("Body", collision.transform.name) == 0 && BodyTriggered)) {
				// breaking is never reset, so only the first qualifying hit starts the drop or
				// collapse.
				if (!breaking) {
					// Only a still-kinematic board is scheduled to drop, but the group collapse
					// starts either way.
					if(rigidbody2D.isKinematic) {
						StartCoroutine(breakBoardWait(DestructionWait)); // we start waiting
					}
					
					if (BoardGroupTrigger) {
						StartCoroutine(collapseBoardGroupWait(GroupCollapseWait));
					}
					
					breaking = true;
				}
			}
		}
		
		// gives it that "splat" sound and other effects
		if (!rigidbody2D.isKinematic && BellariaUtils.IsVisibleOnCamera(Camera.main, transform.position)) {
			GameSoundManager.instance.PlayBoardClank();
		}
	}
	
	IEnumerator breakBoardWait(float seconds) {
		yield return new WaitForSeconds(seconds); // wait for the given time
		
		rigidbody2D.isKinematic = false; // Doing the kinematic thing is a way to control how it goes, really; if you have it OFF then it goes whatever reaction it wants which isn't what you always want
		
		// This option shrinks the board's scale by a factor of 1.5, and turns off its collider, upon falling
		// You want it on for performance so the board doesn't do the whole fat falling down crash thing; it's optional though
		if (BoardDropsOnly) {
			// Dividing by 1.5 turns a scale of 3 into 2. Z is forced to 0.
			gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.5f, transform.localScale.y / 1.5f, 0);
			gameObject.collider2D.enabled = false;
		}
	}
	
	IEnumerator collapseBoardGroupWait(float seconds) {
		yield return new WaitForSeconds(seconds);
		
		// Only siblings under the same parent are scanned, and they need the "board" tag and the
		// same group number.
		foreach (Transform child in transform.parent) {
			if (child.transform.tag == "board" && child.GetComponent<BoardBreaker>()) {
				if (child.GetComponent<BoardBreaker>().BoardGroupNumber == BoardGroupNumber) // this is to check the correct number
					if (!child.GetComponent<BoardBreaker>().BoardGroupTrigger) {             // we don't want to re-trigger the boards that actually activated the chain
						
						child.collider2D.rigidbody2D.isKinematic = false;             // activate rigidbody
						if (child.GetComponent<BoardBreaker>().BoardDropsOnly) {
							child.transform.localScale = new Vector3(child.transform.localScale.x / 1.5f, child.transform.localScale.y / 1.5f, 0);
							child.collider2D.enabled = false;
						}
					}
			}
		}
	}
}
