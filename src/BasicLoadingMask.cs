using UnityEngine;
using System.Collections;

/// <summary>
/// Mask over the UI while a request is pending. When Timeout seconds pass without an answer it
/// hides itself; a mask shown without a Timeout stays until the caller hides it.
/// </summary>
public class BasicLoadingMask : MonoBehaviour
{
	/// <summary>
	/// Set by the caller right after the mask is shown, so Timer reads it every frame.
	/// </summary>
	public float Timeout { get; set; }

	private IEnumerator timer;

	protected virtual void OnEnable()
	{
		Timeout = 0f;
		timer = Timer();
		StartCoroutine(timer);
	}

	protected virtual void OnDisable()
	{
		StopCoroutine(timer);
	}

	protected virtual IEnumerator Timer()
	{
		// Unscaled, so the mask also times out over a paused game.
		float waited = 0f;
		while (Timeout <= 0f || waited < Timeout)
		{
			yield return null;
			waited += Time.unscaledDeltaTime;
		}
		gameObject.SetActive(false);
	}
}
