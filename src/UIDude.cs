using UnityEngine;

/// <summary>
/// The dude shown in the shop, wearing the helmet once it is bought.
/// </summary>
public class UIDude : MonoBehaviour
{
	public void Refresh()
	{
		transform.FindChild("Helmet").gameObject.SetActive(GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Bought);
	}
}
