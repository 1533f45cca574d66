using UnityEngine;

/// <summary>
/// The driver's head: it carries the token magnet, and a knock on the ground is a hit that fails
/// the NoDamage objective and kills the driver unless something protects him.
/// </summary>
public class Head : MonoBehaviour
{
	/// <summary>
	/// Seconds a magnet turned on by the car lasts.
	/// </summary>
	public float MagnetTime = 10f;

	/// <summary>
	/// The magnet pulls tokens in.
	/// </summary>
	public bool MagnetEnabled { get; private set; }

	void Start()
	{
		// A bought magnet works for the whole run.
		MagnetEnabled = GameInfo.MagnetEnabled;
	}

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
	/// A car skill turns the magnet on for MagnetTime seconds.
	/// </summary>
	public void EnableMagnetByCar()
	{
		MagnetEnabled = true;
		CancelInvoke("DisableMagnet");
		Invoke("DisableMagnet", MagnetTime);
	}

	private void DisableMagnet()
	{
		// A bought magnet stays on.
		MagnetEnabled = GameInfo.MagnetEnabled;
	}
}
