using UnityEngine;

/// <summary>
/// A stack of tokens on the track. The car driving through it collects the tokens: they are
/// credited and counted for the run, and the stack hides until its block is pooled again
/// (DrawnBlock.CreateObjectPool shows it). The token magnet collects it from a distance.
/// </summary>
public class TokenStack : MonoBehaviour
{
	/// <summary>
	/// Credits the stack is worth before the token multiplier.
	/// </summary>
	public int Value = 100;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.root.tag == "Car Container")
		{
			Collect();
		}
	}

	/// <summary>
	/// Credits the stack once; the magnet calls it too.
	/// </summary>
	public void Collect()
	{
		if (!collider2D.enabled || GameManager.IsDead)
		{
			return;
		}
		int tokens = (int)(Value * GameManager.TokenMagnification);
		PlayerProgression.Credits += tokens;
		GameEvents.instance.GetToken(tokens);
		UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);

		foreach (SpriteRenderer sprite in GetComponentsInChildren<SpriteRenderer>())
		{
			sprite.enabled = false;
		}
		foreach (Collider2D tokenCollider in GetComponentsInChildren<Collider2D>())
		{
			tokenCollider.enabled = false;
		}
	}
}
