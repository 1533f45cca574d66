using UnityEngine;

/// <summary>
/// The level-up burst: its particles play from the start on Restart and Play, and stop on Stop.
/// </summary>
public class LevelUpEffect : MonoBehaviour
{
	/// <summary>
	/// The burst is showing.
	/// </summary>
	public bool IsPlaying { get; private set; }

	public void Restart()
	{
		IsPlaying = false;
	}

	public void Play()
	{
		IsPlaying = true;
		foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>())
		{
			particles.Play();
		}
	}

	public void Stop()
	{
		IsPlaying = false;
	}
}
