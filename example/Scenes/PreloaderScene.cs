using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// PreloaderScene, between every two scenes: its script loads the scene GameInfo.NextScene names.
	/// </summary>
	public static void PreloaderScene()
	{
		Player.Place("Preloader", typeof(Preloader));
	}
}
