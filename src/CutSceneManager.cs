using UnityEngine;

/// <summary>
/// The CutScene's script. The cutscene plays before a boss battle and at the end of the prologue
/// (PreScene) and after a boss (AfterScene); once its animation has run, this loads the next
/// scene through the preloader: the boss battle after a PreScene, otherwise the menu.
/// </summary>
public class CutSceneManager : MonoBehaviour
{
	/// <summary>
	/// Length of the cutscene animation in seconds.
	/// </summary>
	public float Duration = 5f;

	void Start()
	{
		Invoke("LoadNextScene", Duration);
	}

	void LoadNextScene()
	{
		// The prologue's PreScene has no boss battle to go on to.
		if (GameInfo.CutScene == Enums.CutScene.PreScene && GameInfo.BossBattle)
		{
			GameInfo.NextScene = Enums.Scene.Game;
		}
		else
		{
			// After the boss's AfterScene the battle is over, so the next race from the menu (an
			// endless one too) is not a boss battle.
			GameInfo.BossBattle = false;
			GameInfo.NextScene = Enums.Scene.Menu;
		}
		Application.LoadLevel(Constants.PRELOADER_SCENE);
	}
}
