using UnityEngine;

/// <summary>
/// Pop-in of a dialog: while enabled, the object grows from nothing to its authored scale.
/// SuperDialog turns it on in Show and off in Hide.
/// </summary>
public class NotificationAnimation : MonoBehaviour
{
	public float Duration = 0.25f;
	private Vector3 size;
	private float time;

	private void Awake()
	{
		size = transform.localScale;
	}

	private void OnEnable()
	{
		time = 0f;
		transform.localScale = Vector3.zero;
	}

	private void Update()
	{
		time += Time.deltaTime;
		transform.localScale = size * Mathf.Clamp01(time / Duration);
	}

	private void OnDisable()
	{
		transform.localScale = size;
	}
}
