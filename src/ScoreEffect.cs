using UnityEngine;

/// <summary>
/// Pop of a score text: while playing, the text swells and settles back over Duration seconds;
/// Restart pops it again.
/// </summary>
public class ScoreEffect : MonoBehaviour
{
	public float Duration = 0.3f;
	public float Swell = 0.3f;

	private bool playing;
	private float time;
	private Vector3 baseScale;
	private bool scaleTaken;

	public void Restart()
	{
		time = 0;
	}

	public void Play()
	{
		playing = true;
		time = 0;
	}

	public void Stop()
	{
		playing = false;
		if (scaleTaken)
		{
			transform.localScale = baseScale;
		}
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		if (!scaleTaken)
		{
			baseScale = transform.localScale;
			scaleTaken = true;
		}
		time += Time.deltaTime;
		float swell = Mathf.Lerp(Swell, 0, time / Duration);
		transform.localScale = baseScale * (1 + swell);
	}
}
