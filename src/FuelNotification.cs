using UnityEngine;

/// <summary>
/// Blinks the fuel icon twice a second while enabled (UIManagerMenu enables it below one unit of
/// fuel).
/// </summary>
public class FuelNotification : MonoBehaviour
{
	private void Update()
	{
		GetComponent<SpriteRenderer>().enabled = (int)(Time.time * 2f) % 2 == 0;
	}

	private void OnDisable()
	{
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
