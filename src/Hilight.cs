using UnityEngine;

/// <summary>
/// A fake checkpoint on the track: its text comes to the front when the car passes it. A restart
/// puts it back (GameEvents.OnRestartButtonClick).
/// </summary>
public class Hilight : MonoBehaviour
{
	/// <summary>
	/// Sorting order of the text while highlighted.
	/// </summary>
	public int HilightOrder = 10;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.root.tag == "Car Container")
		{
			GetComponentInChildren<TextMesh>().GetComponent<Renderer>().sortingOrder = HilightOrder;
		}
	}
}
