using UnityEngine;

/// <summary>
/// "Out of coins" dialog: offers the missing coins for gems. Its use-gems button passes the dialog
/// to MenuEvents.OnUseGemsButtonClicked.
/// </summary>
public class GemDialog : MonoBehaviour
{
	public int GemsNeeded { get; private set; }
	public int CoinsMissing { get; private set; }

	public void Setup(int missingCoins, int gemPrice, int price)
	{
		CoinsMissing = missingCoins;
		GemsNeeded = gemPrice;
		transform.FindChild("Price Text").GetComponent<TextMesh>().text = price.ToString();
		transform.FindChild("Coins Missing Text").GetComponent<TextMesh>().text = missingCoins.ToString();
		transform.FindChild("Use Gems Button/Gem Price Text").GetComponent<TextMesh>().text = gemPrice.ToString();
		transform.FindChild("Use Gems Button").GetComponent<Button>().ComponentParameter = this;
	}
}
