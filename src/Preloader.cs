using UnityEngine;

/// <summary>
/// The PreloaderScene's script. Every scene change loads PreloaderScene after setting
/// GameInfo.NextScene, and this loads the scene NextScene names.
/// </summary>
public class Preloader : MonoBehaviour
{
	private void Start()
	{
		Enums.Scene next = GameInfo.NextScene;
		// The request is used up: leaving the game sets no NextScene, so it goes back to the menu.
		GameInfo.NextScene = Enums.Scene.Menu;
		switch (next)
		{
			case Enums.Scene.Game:
				Application.LoadLevel(Constants.GAME_SCENE);
				break;
			case Enums.Scene.CutScene:
				Application.LoadLevel(Constants.CUTSCENE);
				break;
			default:
				Application.LoadLevel(Constants.MENU_SCENE);
				break;
		}
	}
}
