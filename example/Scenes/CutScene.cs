using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// CutScene, shown before and after a boss and at the end of the prologue: its script loads
	/// the next scene when the animation is over.
	/// </summary>
	public static void CutScene()
	{
		Player.Place("Cut Scene", typeof(CutSceneManager));
	}
}
