using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dialog listing rewards just granted (starter pack, share reward); each reward type has its own
/// row under "Rewards Container", named by the type.
/// </summary>
public class RewardDialog : MonoBehaviour
{
	public void Setup(List<SignReward> rewards)
	{
		Transform container = transform.FindChild("Rewards Container");
		for (int i = 0; i < container.childCount; i++)
		{
			container.GetChild(i).gameObject.SetActive(false);
		}

		foreach (SignReward reward in rewards)
		{
			Transform row = container.FindChild(reward.Type.ToString());
			row.gameObject.SetActive(true);
			row.FindChild("amount-text").GetComponent<TextMesh>().text = reward.Value.ToString();
		}
	}
}
