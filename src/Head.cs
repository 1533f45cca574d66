using UnityEngine;

/// <summary>
/// The driver's head: a knock on the ground is a hit that fails the NoDamage objective and kills
/// the driver unless something protects him.
/// </summary>
public class Head : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (GameManager.IsDead)
		{
			return;
		}
		if (coll.gameObject.CompareTag("terrain") || coll.gameObject.CompareTag("board"))
		{
			GameManager.DamageTaken = true;
			if (StatsCounter.instance != null)
			{
				StatsCounter.instance.AddTakeHit();
			}
			bool protectedHead = GameInfo.wontDie || GameInfo.HelmetEnabled || GameEvents.instance.F1Invincible || GameEvents.instance.PandaCarTakeHit;
			if (!protectedHead)
			{
				IngameCharacterController.instance.Die(Enums.DeathType.Damage);
			}
		}
	}

	/// <summary>
	/// The token magnet (the Magnet item, or a car skill) collects the token stacks this close to
	/// the head.
	/// </summary>
	private const float MAGNET_RANGE = 6f;
	private bool magnetByCar;

	void Update()
	{
		if (GameInfo.MagnetEnabled || magnetByCar)
		{
			foreach (TokenStack stack in FindObjectsOfType<TokenStack>())
			{
				if (Vector2.Distance(stack.transform.position, transform.position) < MAGNET_RANGE)
				{
					stack.Collect();
				}
			}
		}
	}

	/// <summary>
	/// A car skill turns the token magnet on for the rest of the run.
	/// </summary>
	public void EnableMagnetByCar()
	{
		magnetByCar = true;
	}
}
