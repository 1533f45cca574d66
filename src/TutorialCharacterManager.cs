using UnityEngine;

/// <summary>
/// Menu walkthrough of choosing, buying and levelling a character; MenuEvents advances it.
/// </summary>
public class TutorialCharacterManager : BaseTutorialManager<TutorialCharacterManager>
{
	public override void TutorialEnd()
	{
		PlayerProgression.CharacterTutorialCompleted = true;
		base.TutorialEnd();
	}
}
