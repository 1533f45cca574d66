using UnityEngine;

/// <summary>
/// Menu walkthrough of the stats window and claiming an achievement reward; MenuEvents advances it.
/// </summary>
public class TutorialAchievementManager : BaseTutorialManager<TutorialAchievementManager>
{
	public override void TutorialEnd()
	{
		PlayerProgression.AchievementTutorialCompleted = true;
		base.TutorialEnd();
	}
}
