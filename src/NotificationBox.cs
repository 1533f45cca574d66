using UnityEngine;

/// <summary>
/// Toast that pops up with a title and a text (e.g. "achievement unlocked") and hides itself after
/// a few seconds.
/// </summary>
public class NotificationBox : MonoBehaviour
{
	public float ShowTime = 3f;

	public void ShowNotification(string title, string text)
	{
		transform.FindChild("Title Text").GetComponent<TextMesh>().text = title;
		transform.FindChild("Text").GetComponent<TextMesh>().text = text;
		gameObject.SetActive(true);
		// A second notice restarts the timer.
		CancelInvoke("Hide");
		Invoke("Hide", ShowTime);
	}

	private void Hide()
	{
		gameObject.SetActive(false);
	}
}
