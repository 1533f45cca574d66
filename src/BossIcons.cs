/*
 * Shows the current episode's boss sprite; episode 1 uses the first array entry.
 */
using UnityEngine;

public class BossIcons : MonoBehaviour {

	public Sprite[] BossSprites;

	void Start ()
	{
		GetComponent<SpriteRenderer> ().sprite = BossSprites [GameInfo.CurrentEpisode - 1];
	}
}
