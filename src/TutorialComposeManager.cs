using UnityEngine;

/// <summary>
/// Menu walkthrough of putting four parts together into a vehicle; MenuEvents advances it.
/// </summary>
public class TutorialComposeManager : BaseTutorialManager<TutorialComposeManager>
{
	public override void TutorialEnd()
	{
		PlayerProgression.ComposeTutorialCompleted = true;
		base.TutorialEnd();
	}
}
