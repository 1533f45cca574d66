using UnityEngine;

/// <summary>
/// The driver in the car and its death, which ends the run. Its faces (the boost face, the landing
/// reaction) are animation only, which the stand-in does not draw.
/// </summary>
public class IngameCharacterController : MonoBehaviour
{
	private static IngameCharacterController _instance;

	/// <summary>
	/// Found on first access and cached.
	/// </summary>
	public static IngameCharacterController instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<IngameCharacterController>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Ends the run once: UIManagerGame sees IsDead and shows the game over.
	/// </summary>
	public void Die(Enums.DeathType deathType)
	{
		if (GameManager.IsDead)
		{
			return;
		}
		GameManager.IsDead = true;
		GameManager.deathType = deathType;
		if (StatsCounter.instance != null)
		{
			StatsCounter.instance.AddDeath();
		}
		Car.instance.DisableMotors(true);
	}

	/// <summary>
	/// A boost began.
	/// </summary>
	public void FartFace()
	{
	}

	/// <summary>
	/// A wheel touched the ground.
	/// </summary>
	public void Land()
	{
	}
}
