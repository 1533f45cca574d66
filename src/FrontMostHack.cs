using UnityEngine;

/// <summary>
/// Lifts a sprite above the panels drawn over it (the shop button while the shop is open) and puts
/// it back.
/// </summary>
public class FrontMostHack : MonoBehaviour
{
	public int FrontSortingOrder = 100;
	private int sortingOrder;

	private void Awake()
	{
		sortingOrder = GetComponent<SpriteRenderer>().sortingOrder;
	}

	public void Set(bool front)
	{
		GetComponent<SpriteRenderer>().sortingOrder = front ? FrontSortingOrder : sortingOrder;
	}
}
