using UnityEngine;

/// <summary>
/// Events window: under "Contents" one page per event, named like its gift pack and its tab; the
/// page shows the event's dates and how many rewards were claimed.
/// </summary>
public class event_Panel : MonoBehaviour
{
	public static event_Panel instance { get; private set; }

	/// <summary>
	/// Requirement numbers drawn as sprites, each named by its number.
	/// </summary>
	public Sprite[] RequirementSprites;

	private void Awake()
	{
		instance = this;
	}

	public void ShowEventContent(string name)
	{
		Transform contents = transform.FindChild("Contents");
		for (int i = 0; i < contents.childCount; i++)
		{
			contents.GetChild(i).gameObject.SetActive(contents.GetChild(i).name == name);
		}
		SetEventContent(name);
	}

	public void SetEventContent(string name)
	{
		GiftPack giftPack = GameInfo.getGiftPack(name);
		if (giftPack == null)
			return;

		Transform content = transform.FindChild("Contents/" + name);
		content.FindChild("Time Text").GetComponent<TextMesh>().text = giftPack.startTime.ToString("yyyy.MM.dd") + " - " + giftPack.endTime.ToString("yyyy.MM.dd");
		content.FindChild("Reclaimed Text").GetComponent<TextMesh>().text = giftPack.reclaimed + "/" + giftPack.maxReclaim;
	}

	/// <summary>
	/// Null when no sprite is named by that number.
	/// </summary>
	public Sprite tryGetSprite(int requirement)
	{
		foreach (Sprite sprite in RequirementSprites)
		{
			if (sprite.name == requirement.ToString())
				return sprite;
		}
		return null;
	}
}
