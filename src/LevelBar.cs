using UnityEngine;

/// <summary>
/// Row of level pips; the first level pips (children) are shown, the rest hidden.
/// </summary>
public class LevelBar : MonoBehaviour
{
	public void SetLevel(int level)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i < level);
		}
	}
}
