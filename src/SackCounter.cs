using UnityEngine;

/// <summary>
/// Counts the sacks (the colliders of the car's "shipment") inside the car's basket, for the
/// BallSack objective, and shows the count.
/// </summary>
public class SackCounter : MonoBehaviour
{
	private static SackCounter _instance;

	/// <summary>
	/// Found on first access and cached; null in levels without sacks.
	/// </summary>
	public static SackCounter instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SackCounter>();
			}
			return _instance;
		}
	}

	public int SackCount;

	void Start()
	{
		UIManagerGame.instance.SetSackCount(SackCount);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (IsSack(other))
		{
			SackCount++;
			UIManagerGame.instance.SetSackCount(SackCount);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (IsSack(other))
		{
			SackCount--;
			UIManagerGame.instance.SetSackCount(SackCount);
		}
	}

	private bool IsSack(Collider2D other)
	{
		return other.transform.parent != null && other.transform.parent.tag == "shipment";
	}
}
