/*
 * Shows one achievement's progress row. It marks which of the three levels have been reclaimed,
 * shows a reclaim button while completed levels are still unclaimed, and shows the next level's
 * reward, progress and description, or a done state once all three are reclaimed. Awake copies the
 * prizes, requirements and text keys from the Achievement property, so that property must be set
 * before the object wakes. OnEnable then redraws the row through RefreshItem. The reclaim button
 * is given the achievement and this item, and Button passes both to MenuEvents when a
 * "reclaim_button" is clicked.
 */
using UnityEngine;
using System;
using FreakData;

public class AchievementItem : MonoBehaviour {

	public Enums.Achievement AchievementType;
	public GameObject LevelContainer;

	public GameObject ReclaimButton;
	public TextMesh Reward;
	public TextMesh Description;
	public TextMesh Title;

	public Achievement Achievement{ set; get;}

	protected string ID;
	protected int[] PrizeLevels;

	private int MaxLevel;
	private Reward[] prizes;
	private int[] requirements;
	private string DescKey;
	private string TitleKey;
	#region MonoBehaviours

	void Awake ()
	{
		prizes = Achievement.PrizeLevels;
		requirements = Achievement.Requirements;
		DescKey = Achievement.DecsriptionKey;
		TitleKey = Achievement.TitleKey;
	}

	void OnEnable()
	{
		RefreshItem ();
	}

	#endregion

	#region Public methods
	
	public void RefreshItem()
	{
		// Disable notification
		GameObject.FindObjectOfType<LevelNotification> ().enabled = false;
		SetTitleText ();
		// Each level sprite lights up once enough levels are reclaimed; with LevelsReclaimed at 2,
		// the first two show and the third stays hidden.
		LevelContainer.transform.FindChild ("1st Level Sprite").gameObject.SetActive (Achievement.LevelsReclaimed > 0);
		LevelContainer.transform.FindChild ("2nd Level Sprite").gameObject.SetActive (Achievement.LevelsReclaimed > 1);
		LevelContainer.transform.FindChild ("3rd Level Sprite").gameObject.SetActive (Achievement.LevelsReclaimed > 2);
		// Only levels that are completed but not yet reclaimed can be claimed; with 1 reclaimed of
		// 2 completed, the button shows.
		if (Achievement.LevelsReclaimed < Achievement.LevelsCompleted) {
			ReclaimButton.SetActive (true);
			ReclaimButton.GetComponent<Button> ().ObjectParameter = Achievement;
			ReclaimButton.GetComponent<Button> ().ComponentParameter = GetComponent<AchievementItem> ();
		} else {
			ReclaimButton.SetActive (false);
		}


		// Both arrays are indexed by the count of reclaimed levels, so the row shows the next
		// unclaimed level; at 3, every level is claimed and the description keeps the last
		// requirement.
		if (Achievement.LevelsReclaimed < 3) {			
			SetReward (prizes [Achievement.LevelsReclaimed]);
			SetProgressBar ((int)Achievement.Amount, requirements [Achievement.LevelsReclaimed]);
			SetDescriptionText (requirements [Achievement.LevelsReclaimed]);
		} else {
			transform.FindChild ("Reward").gameObject.SetActive (false);
			transform.FindChild ("Done").gameObject.SetActive (true);
			transform.FindChild ("Progression").gameObject.SetActive (false);
			SetDescriptionText (requirements [2]);
		}
	}

	/// <summary>
	/// A gem reward shows the gem holder and its number. Any other kind first clears the previous
	/// icon, then shows a credits sprite or a loaded vehicle-part prefab; for these kinds the
	/// Reward text is left unchanged.
	/// </summary>
	private void SetReward (Reward reward)
	{
		if (reward.RewardType == Enums.Reward.PremiumCredits) {
			transform.FindChild ("Reward/GemReward").gameObject.SetActive (true);
			transform.FindChild ("Reward/OtherReward").gameObject.SetActive (false);
			SetRewardText (reward.RewardValue);
		} else {
			transform.FindChild ("Reward/GemReward").gameObject.SetActive (false);
			transform.FindChild ("Reward/OtherReward").gameObject.SetActive (true);

			Transform holder = transform.FindChild ("Reward/OtherReward/Icon");
			if (holder.childCount > 0) {
				GameObject o = holder.GetChild (0).gameObject;
				if (o != null) {
					Destroy (o);
				}
			}
			if (reward.RewardType == Enums.Reward.Credits) {
				// The last decimal digit picks the icon, so a value of 2503 selects LevelIcons[3].
				int i = reward.RewardValue % 10;
				holder.gameObject.AddComponent<SpriteRenderer> ();
				holder.GetComponent<SpriteRenderer> ().sprite = UIManagerMenu.instance.LevelIcons [i];
			} else if (reward.RewardType == Enums.Reward.VehiclePart) {
				VehiclePartReward vpr = reward as FreakData.VehiclePartReward;
				VehiclePart part = vpr.part;
				// Loads the part's prefab from Resources by its path and places it under the icon
				// holder at zero offset and unit scale.
				GameObject item = UnityEngine.Object.Instantiate (Resources.Load (part.path)) as GameObject;
				item.transform.parent = holder;
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one;
			}
		}
	}

	protected void SetRewardText(int reward)
	{
		Reward.text = reward.ToString ();
	}

	protected void SetProgressBar(int current, int requirement)
	{
		Transform progressBar = transform.FindChild ("Progression/Progress Bar").transform;
		TextMesh progressText = transform.FindChild ("Progression/Progress Text").GetComponent<TextMesh> ();
		// Mathf.Lerp clamps its factor, so the bar's width runs from 0 to 0.4; 25 of 100 gives
		// 0.1, and any amount past the requirement stays at 0.4.
		progressBar.localScale = new Vector3 (Mathf.Lerp (0f, 0.4f, (float)current / (float)requirement), progressBar.localScale.y, progressBar.localScale.z);
		progressText.text = current + "/" + requirement;
	}

	protected void SetDescriptionText(int requirement)
	{
		Description.text = Translatable.GetTranslation(DescKey, requirement.ToString(), false);
	}

	protected void SetTitleText()
	{
		Title.text = Translatable.GetTranslation (TitleKey, false);
	}

	#endregion
}
