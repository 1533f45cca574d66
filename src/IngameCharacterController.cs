using UnityEngine;

/// <summary>
/// The driver in the car: its faces, and its death, which ends the run.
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
	/// The face pulled while a boost lasts.
	/// </summary>
	public bool IsFartFace { get; private set; }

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
	/// Pulls the boost face for the length of the boost.
	/// </summary>
	public void FartFace()
	{
		IsFartFace = true;
		CancelInvoke("NormalFace");
		Invoke("NormalFace", Car.FartingTime);
	}

	/// <summary>
	/// A wheel touched the ground. The landing reaction is animation only, which the stand-in
	/// does not draw.
	/// </summary>
	public void Land()
	{
	}

	private void NormalFace()
	{
		IsFartFace = false;
	}
}
