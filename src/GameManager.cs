using UnityEngine;
using System.Collections;

/// <summary>
/// State of the current run, kept in statics so every game script reads one copy: running, paused,
/// dead, the run timer, the fuse and the boss countdown. The component in the game scene resets
/// that state for each level, starts the level, counts the run time and runs the boss countdown.
/// </summary>
public class GameManager : MonoBehaviour
{
	#region static vars
	/// <summary>
	/// Set by the first ground contact of a wheel (Tire); the timer and the stats only count while
	/// it is set.
	/// </summary>
	public static bool IsRunning;
	public static bool IsPaused;
	/// <summary>
	/// Set by IngameCharacterController.Die; UIManagerGame polls it for the game-over panel.
	/// </summary>
	public static bool IsDead;
	public static Enums.DeathType deathType;
	/// <summary>
	/// Restarts since the last finished level or boss. It is not reset per level, the menu offers
	/// gift packs once it passes 2.
	/// </summary>
	public static int FailCounter;
	/// <summary>
	/// The radar's fuse is burning.
	/// </summary>
	public static bool DynamiteRunning;
	public static bool BossCountDown;
	/// <summary>
	/// The driver took a hit in this run, which fails the NoDamage objective.
	/// </summary>
	public static bool DamageTaken;
	/// <summary>
	/// Seconds run in this level; it becomes the checkpoint's best time.
	/// </summary>
	public static float AscendingTimer;
	/// <summary>
	/// Token multiplier; car skills add to it and take it back, so it is not reset per level.
	/// </summary>
	public static float TokenMagnification = 1f;
	#endregion

	#region private vars
	/// <summary>
	/// World units per meter, as StatsCounter counts them.
	/// </summary>
	private const float UNITS_PER_METER = 50f;

	/// <summary>
	/// The boss countdown starts from this number.
	/// </summary>
	private const int COUNTDOWN_START = 3;

	/// <summary>
	/// Real seconds the time helpers take to reach the new time scale.
	/// </summary>
	private const float TIME_CHANGE_DURATION = 0.5f;

	private int shownSeconds = -1;
	private bool timerOverTime;
	#endregion

	#region Unity methods
	void Awake()
	{
		// The statics outlive the scene, so each level starts from a clean run.
		IsRunning = false;
		IsPaused = false;
		IsDead = false;
		deathType = Enums.DeathType.TimeUp;
		DynamiteRunning = false;
		BossCountDown = false;
		DamageTaken = false;
		AscendingTimer = 0;

		// The prologue is driven in the tutorial car; TutorialManager clears it when the tutorial
		// ends.
		if (GameInfo.Tutorial)
		{
			GameInfo.CurrentVehicle = BellariaUtils.CreateVehicle(Enums.Vehicle.tutriol);
		}
	}

	void Start()
	{
		// The menu sets the Game window before loading, a restart does not (it comes from the Dead,
		// Victory or Pause window). The tutorial keeps MainMenu, so the back key does nothing there.
		if (!GameInfo.Tutorial)
		{
			GameInfo.CurrentWindow = Enums.Window.Game;
		}

		// Paired with the Deactivate calls on exit, restart and game finish.
		GameInfo.CurrentCharacter.ActivateCharacterSkill();
		if (GameInfo.CurrentVehicle.SkillEnable)
		{
			GameInfo.CurrentVehicle.ActivateMaxUpgradeSkill();
		}

		// The curtain was closed by whatever loaded this scene.
		if (CurtainPanel.instance != null)
		{
			CurtainPanel.instance.Toggle();
		}

		// GameEvents.Awake locked the buttons until the level is shown.
		GameEvents.instance.BackButtonDisabled = false;
		GameEvents.instance.GUIButtonsDisabled = false;

		UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);
		UIManagerGame.instance.UpdatePremiumCredits(PlayerProgression.PremiumCredits);
		UIManagerGame.instance.UpdateTimer(0);

		if (GameInfo.BossBattle)
		{
			StartCoroutine(BossCountdown());
		}
	}

	void Update()
	{
		if (IsRunning && !IsPaused && !IsDead)
		{
			AscendingTimer += Time.deltaTime;
			int seconds = (int)AscendingTimer;
			if (seconds != shownSeconds)
			{
				shownSeconds = seconds;
				UIManagerGame.instance.UpdateTimer(seconds);
				CheckFastTime();
			}
		}
	}
	#endregion

	#region private methods
	/// <summary>
	/// The timer turns red once the time objective of the checkpoint can no longer be met.
	/// </summary>
	private void CheckFastTime()
	{
		if (timerOverTime || GameInfo.CurrentCheckpointData == null)
		{
			return;
		}
		foreach (Objective objective in GameInfo.CurrentCheckpointData.Objectives)
		{
			if (objective is FastTime && AscendingTimer > (objective as FastTime).Requirement + GameInfo.ExtraTime)
			{
				timerOverTime = true;
				UIManagerGame.instance.ChangeTimerColor(Constants.TEXT_RED);
			}
		}
	}

	/// <summary>
	/// Holds the boss race paused while counting down one number a second.
	/// </summary>
	private IEnumerator BossCountdown()
	{
		BossCountDown = true;
		IsPaused = true;
		for (int count = COUNTDOWN_START; count > 0; count--)
		{
			GameEvents.instance.ToggleCountdown(count);
			yield return new WaitForSeconds(1f);
		}
		// Zero hides the countdown text.
		GameEvents.instance.ToggleCountdown(0);
		BossCountDown = false;
		IsPaused = false;
	}

	#endregion

	#region public methods
	/// <summary>
	/// Meters between two x positions; negative when x is behind start.
	/// </summary>
	public static float CalculateDistance(float start, float x)
	{
		return (x - start) / UNITS_PER_METER;
	}

	/// <summary>
	/// Adds run experience to the player; every 5000 (GameInfo.ExpNeededForNextLevel) is a level up.
	/// </summary>
	public static void UpdateExperience(int experience)
	{
		PlayerProgression.Experience += experience;
		GameEvents.instance.ExperienceCount += experience;
		while (PlayerProgression.Experience >= GameInfo.ExpNeededForNextLevel)
		{
			PlayerProgression.Level++;
			GameEvents.instance.LevelUpTrigger();
		}
		UIManagerGame.instance.UpdateExperience();
	}

	/// <summary>
	/// Shows the achievement notification when the stats complete an achievement.
	/// </summary>
	public static void UpdateAchievements(Stats stats)
	{
		Achievement completedAchievement = AchievementManager.IsCompleted(stats);
		if (completedAchievement != null)
		{
			UIManagerGame.instance.ShowNotification();
		}
	}

	/// <summary>
	/// Speeds time up to the value (normal speed is 1).
	/// </summary>
	public static IEnumerator TimeFastener(float value)
	{
		return SetTime(value);
	}

	/// <summary>
	/// Moves the time scale to the value over TIME_CHANGE_DURATION real seconds, so it also runs
	/// while time is stopped.
	/// </summary>
	public static IEnumerator SetTime(float value)
	{
		float startScale = Time.timeScale;
		float startTime = Time.unscaledTime;
		while (Time.unscaledTime - startTime < TIME_CHANGE_DURATION)
		{
			Time.timeScale = Mathf.Lerp(startScale, value, (Time.unscaledTime - startTime) / TIME_CHANGE_DURATION);
			yield return null;
		}
		Time.timeScale = value;
	}

	/// <summary>
	/// Brings time to a stop.
	/// </summary>
	public static IEnumerator TimeStop()
	{
		return SetTime(0f);
	}
	#endregion
}
