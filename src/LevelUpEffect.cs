using UnityEngine;

/// <summary>
/// The level-up burst: Play plays its particles, which run out by themselves, so Restart and Stop
/// have nothing to do.
/// </summary>
public class LevelUpEffect : MonoBehaviour
{
	public void Restart()
	{
	}

	public void Play()
	{
		foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>())
		{
			particles.Play();
		}
	}

	public void Stop()
	{
	}
}
