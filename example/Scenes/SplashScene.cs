// The start: the SplashScene builder (the splash screen, which loads the menu when its images have been shown).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// SplashScene: SplashScreen with one splash image, a sprite that SplashFadeIn fades in from black.
	/// After SplashTime (1 s) the screen lets its LoadLevelAsync("MenuScene") switch the scene.
	/// </summary>
	public static void SplashScene()
	{
		GameObject splash = Player.Place("Splash", typeof(SplashScreen));
		GameObject image = Player.Place("Splash Image", typeof(SpriteRenderer), typeof(SplashFadeIn));
		image.transform.parent = splash.transform;
		splash.GetComponent<SplashScreen>().SplashImages = new[] { image };
	}
}
