using UnityEngine;

/// <summary>
/// Step-by-step overlay of a menu tutorial, instantiated from Resources "Tutorial/*Tutorial". Each
/// child is one step; ChangeState moves to the next step and the last one ends the tutorial.
/// </summary>
public class BaseTutorialManager<T> : MonoBehaviour where T : BaseTutorialManager<T>
{
	/// <summary>
	/// Set as soon as the prefab is instantiated; null again once the overlay is destroyed.
	/// </summary>
	public static T Instance { get; private set; }

	protected int currentTutorialIndex;

	protected void Awake()
	{
		Instance = this as T;
	}

	public virtual void ShowTutorial()
	{
		currentTutorialIndex = 0;
		ShowStep();
	}

	public virtual void ChangeState()
	{
		currentTutorialIndex++;
		if (currentTutorialIndex >= transform.childCount)
			TutorialEnd();
		else
			ShowStep();
	}

	/// <summary>
	/// The steps are still overlays; subclasses animate their own hints.
	/// </summary>
	protected virtual void Update()
	{
	}

	/// <summary>
	/// Subclasses set their PlayerProgression flag first, then remove the overlay here.
	/// </summary>
	public virtual void TutorialEnd()
	{
		Destroy(gameObject);
	}

	private void ShowStep()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == currentTutorialIndex);
		}
	}
}
