/*
 * Handles in-game UI and gameplay events: the Escape key, pause and resume, exit and restart,
 * level and boss completion, boosts, springs, sound toggles and shop actions. Exits and restarts
 * toggle CurtainPanel, then invoke LoadMenu or Restart 0.75 s later; both save player data before
 * loading a scene. Finishing a checkpoint scores its objectives, records the best time, unlocks
 * the next checkpoint and may grant a vehicle part. Beating a boss grants episode rewards and
 * opens the next episode. Almost all state is shared through the static GameInfo, GameManager and
 * PlayerProgression.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Random = UnityEngine.Random;


public class GameEvents : MonoBehaviour {

    private static GameEvents _instance = null;
    public static GameEvents instance
    {
        get {
            // Lazy lookup: the first access searches the scene, and the result is cached for later
            // calls.
            if(_instance == null)
            {
                _instance = FindObjectOfType<GameEvents>();
            }
            return _instance;
        }
    }

    public static Vector3 MouseWP;
    public static Vector3 OldMouseWP;

    /// <summary>
    /// Yes, we are dragging, answers to oldDrag in direction version :) 
    /// </summary>
    public static bool IsDragging { get; set; }

    /// <summary>
    /// Yes, we are scrolling
    /// </summary>
    public static bool IsScrolling { get; set; }

   /// <summary>
   /// Yes, we are on horizontal scrolling.
   /// </summary>
    public static bool IsHorizontalScrolling { get; set; }

    /// <summary>
    /// BackButtonDisabled
    /// </summary>
    public bool BackButtonDisabled { get; set; }

    /// <summary>
    /// Disables GUI Buttons (only bottom buttons)
    /// </summary>
    public bool GUIButtonsDisabled { get; set; }

    /// <summary>
    /// TokenCount
    /// </summary>
    public int TokenCount { get; set; }

    /// <summary>
    /// ExperienceCount
    /// </summary>
    public int ExperienceCount { get; set; }

    private UnityEngine.Collider2D onPressCollider;
    private UnityEngine.Collider2D onReleaseCollider;
    private GameObject _pressedButton;

    /// <summary>
    /// Gets pressed button
    /// </summary>
    public GameObject PressedButton
    {
        get
        {
            return _pressedButton;
        }

        set
        {
            _pressedButton = value;
        }
    }

    public delegate void WhenGetToken();
    /// <summary>
    /// Static callback run by GetToken after TokenCount grows; it stays null until a listener is
    /// assigned.
    /// </summary>
    public static WhenGetToken whenGetToken;

    public static int FlipCount=0;
    public delegate void WhenFlip();
    public static WhenFlip whenFlip;
    public FreakData.Vehicle VehicleToBuy;

    public bool PandaCarTakeHit = false;
    public bool F1MaxUpgrade = false;

    /// <summary>
    /// Backing field for F1Invincible; DisableInvincible clears it when its timer runs out.
    /// </summary>
    private bool Invincible;

    /// <summary>
    /// Added to Car.FartingTime to set how long F1Invincible lasts after being set to true.
    /// </summary>
    public float ExtreInvincibleTime;

    // Use this for initialization
    void Awake () 
    {
        // Even though we are invoking methods before showing any GUI those should not be usable
        // ish.

        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
	}

    void Update()
    {
        // Escape is ignored while BackButtonDisabled is true. Awake and every scene transition set
        // it, so it has to be cleared elsewhere first.
        if (!BackButtonDisabled && Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("CurrentWindow" + GameInfo.CurrentWindow);
            // Escape in Pause resumes and in Game pauses. In Shop it closes the shop, in MainMenu
            // it does nothing, and in every other window it exits.
            switch (GameInfo.CurrentWindow)
            {
                case Enums.Window.Pause:
                    OnResumeButtonClick();
                    break;
                case Enums.Window.Game:
                    OnPauseButtonClick();
                    break;
                case Enums.Window.Dead:
                    OnExitButtonClick();
                    break;
                case Enums.Window.Victory:
                    OnExitButtonClick();
                    break;
                case Enums.Window.OutOfFuel:
                    OnExitButtonClick();
                    break;
                case Enums.Window.Shop:
                    UIManagerGame.instance.HideShop();
                    break;
                case Enums.Window.MainMenu:
                    break;
                default:
                    OnExitButtonClick();
                    break;
            }
        }
    }

    public void PlayUISound(Enums.UISounds sound = Enums.UISounds.Default)
    {
        // Any sound other than CheckpointChing, including unknown values, plays the default click.
        switch(sound)
        {
            case Enums.UISounds.Default: GameSoundManager.instance.PlayClick();break;
            case Enums.UISounds.CheckpointChing: GameSoundManager.instance.PlayChing(); break;
            default: GameSoundManager.instance.PlayClick(); break;
        }
    }

    public void OnPauseButtonClick()
    {
        GameInfo.CurrentWindow = Enums.Window.Pause;
        GameManager.IsPaused = true;
        GameSoundManager.instance.TogglePause(true);
        GameSoundManager.instance.PlayPauseEffect();
        // A timeScale of 0 freezes physics and anything timed in scaled time until resume or exit
        // sets it back.
        Time.timeScale = 0;
        UIManagerGame.instance.ShowPauseMenu();
    }

    public void OnExitButtonClick()
    {
        // Invoke runs on scaled time, so timeScale must be 1 again or LoadMenu would never fire
        // when exiting from the pause menu.
        Time.timeScale = 1;
        GameManager.IsPaused = false;
        GameManager.IsRunning = false;
        GameInfo.EndlessLevel = false;
        GameInfo.BossBattle = false;
        // Making the car and head kinematic stops physics from moving them during the curtain
        // delay.
        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;
        FindObjectOfType<Head>().rigidbody2D.isKinematic = true;
        // Destination: the main menu until the achievement tutorial is done, then Tuning on the
        // Car tab if the current vehicle can be upgraded, otherwise the episode selector.
        if (!PlayerProgression.AchievementTutorialCompleted)
        {
            GameInfo.CurrentWindow = Enums.Window.MainMenu;
        }
        else if (Shop.CanUpgrade(GameInfo.CurrentVehicle))
        {
            GameInfo.CurrentWindow = Enums.Window.Tuning;
            GameInfo.CurrentTuningTab = Enums.TuningTab.Car;
        }
        else
        {
            GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
        }

        CurtainPanel.instance.Toggle();
        // Blocking Back and the GUI buttons stops a second press from starting another transition
        // during the 0.75 s wait.
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;

        GameInfo.CurrentCharacter.DeactivateCharacterSkill();
        if (GameInfo.CurrentVehicle.SkillEnable) GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();


        Invoke("LoadMenu", 0.75f);
    }

    public void OnBuyVehicleClick(Transform Panel)
    {
    }

    public void OnRestartButtonClick()
    {
        // Counts consecutive restarts; FinishLevel and OnBossVictory set it back to zero.
        GameManager.FailCounter++;
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
        // Puts the text on every Hilight back to sorting order 0 before the scene reloads.
        foreach(Hilight fakeChecpoint in FindObjectsOfType<Hilight>())
        {            
            fakeChecpoint.GetComponentInChildren<TextMesh>().GetComponent<Renderer>().sortingOrder = 0;
        }
        FindObjectOfType<Car>().rigidbody2D.isKinematic = true;

        // With unlimited fuel the restart costs nothing; otherwise the episode's FuelCost is taken
        // off.
        if(PlayerProgression.UnlimitedFuel)
        {
            Time.timeScale = 1f;
            CurtainPanel.instance.Toggle();
            GameInfo.CurrentCharacter.DeactivateCharacterSkill();
            if (GameInfo.CurrentVehicle.SkillEnable) GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
            Invoke("Restart", 0.75f);
        }
        else if(PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost < 0)
        {
            Time.timeScale = 1f;
            GameInfo.CurrentWindow = Enums.Window.OutOfFuel;
            UIManagerGame.instance.OutOfFuel();
        }
        else
        {
            PlayerProgression.Fuel -= GameInfo.CurrentEpisodeData.FuelCost;
            Time.timeScale = 1f;
            CurtainPanel.instance.Toggle();
            GameInfo.CurrentCharacter.DeactivateCharacterSkill();
            if (GameInfo.CurrentVehicle.SkillEnable) GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
            Invoke("Restart", 0.75f);
        }
    }

    void LoadMenu()
    {
        Time.timeScale = 1f;
        // Setting PreviousWindow to Game records where the menu scene is being entered from.
        GameInfo.PreviousWindow = Enums.Window.Game;
		BellariaUtils.SavePlayerData ();
        Application.LoadLevel("PreloaderScene");
    }

	void Restart()
	{
		BellariaUtils.SavePlayerData ();
		Application.LoadLevel("GameScene");
	}

    public void OnResumeButtonClick()
    {
        Time.timeScale = 1f;
        // During the boss countdown the game stays marked as paused, even though time runs again.
        if (!GameManager.BossCountDown)
        { 
            GameManager.IsPaused = false;
        }
        GameInfo.CurrentWindow = Enums.Window.Game;
        GameSoundManager.instance.TogglePause(false);
        UIManagerGame.instance.HidePauseMenu();
    }

    public void OnSFXButtonClick()
    {
        GameInfo.SFXEnabled = !GameInfo.SFXEnabled;
		// Saved as "TRUE" or "FALSE", the upper-cased bool.ToString result.
		BellariaUtils.SetOption("SFX_ENABLED", GameInfo.SFXEnabled.ToString().ToUpper());
        // The "Disabled" overlay sprite shows while SFX is off.
        GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
    }
    
    public void OnMusicButtonClick()
    {
        GameInfo.MusicEnabled = !GameInfo.MusicEnabled;
		BellariaUtils.SetOption("MUSIC_ENABLED", GameInfo.MusicEnabled.ToString().ToUpper());
        GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
    }

	public void AirScoreTrigger(bool value)
	{
		if(value == true)
		{
			UIManagerGame.instance.ShowAirScore();
		}else{
			UIManagerGame.instance.HideAirScore();
		}
	}
	
	public void AirScoreTrigger(int value)
	{
        if(!GameManager.IsDead)
        {
		UIManagerGame.instance.SetAirScore(value);
		// Scales the score for the sound effect, so a score of 500 passes 0.5.
		GameSoundManager.instance.PlayAirScoreEffect(value*0.001f);
        }
	}
	
	public void LevelUpTrigger()
	{
        if(!GameManager.IsDead)
        {
		UIManagerGame.instance.ShowLevelUp();
		GameManager.UpdateAchievements(PlayerProgression.Stats); 
        }
	}

	public void SpinScoreTrigger(bool value)
	{
		if(value == true)
		{
			UIManagerGame.instance.ShowSpinScore();
		}else{
			UIManagerGame.instance.HideSpinScore();
		}
	}
	
	public void SpinScoreTrigger(int value)
	{
        // Score events are ignored once the player is dead.
        if(!GameManager.IsDead)
        {
		UIManagerGame.instance.SetSpinScore(value);
		GameSoundManager.instance.PlayFlipScoreEffect();
        }
	}

	public void ScoreSuccesfull()
	{
		UIManagerGame.instance.UpdateExperience();
	}

    public void FinishTutorial()
    {
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.PreScene;
        Invoke("LoadMenu", 0.75f);
        CurtainPanel.instance.Toggle();
    }
    
    public void FinishLevel(Transform cameraTarget)
    {
        // Finishing a checkpoint ends the run of failures, so the restart counter goes back to
        // zero.
        GameManager.FailCounter = 0;
        UIManagerGame.instance.DisableBottomUI();

        int objectivesCompleted = 0;

        CheckpointData currentCheckpoint = GameInfo.CurrentCheckpointData;
        CheckpointData nextCheckpoint = null;

        // CurrentCheckpoint is 1-based, so using it as a list index picks the following
        // checkpoint. On checkpoint 2 of 5, index 2 is checkpoint 3. On the last one the index
        // equals Count and FinishGame runs.
        if(GameInfo.CurrentCheckpoint < GameInfo.CurrentEpisodeData.Checkpoints.Count)
        {
            nextCheckpoint = GameInfo.CurrentEpisodeData.Checkpoints[GameInfo.CurrentCheckpoint];

            // A BestTime of 0 marks a checkpoint never finished before, so only the first clear
            // moves LastActiveCheckpoint forward.
            if (currentCheckpoint.BestTime == 0)
            {
                PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
                PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint + 1;
            }
        }
        else
        {
            FinishGame();
        }

        GameInfo.CurrentCheckpointData = currentCheckpoint;

        GameManager.IsPaused = true;

        bool isNewTime = false;
        bool isFirstTime = true;

        // Runs before the unlock check below, so objectives completed in this run already count as
        // Done there.
        bool completed = CalculateObjectives(currentCheckpoint, ref objectivesCompleted);

        // The first clear always counts as a new time. Later clears count only when strictly
        // faster than the stored best.
        if (currentCheckpoint.BestTime == 0)
        {
            currentCheckpoint.BestTime = GameManager.AscendingTimer;
            isNewTime = true;
            StatsCounter.instance.AddLevelComplete();
        }
        else
        {
            isFirstTime = false;

            if (currentCheckpoint.BestTime > GameManager.AscendingTimer)
            {
                currentCheckpoint.BestTime = GameManager.AscendingTimer;
                isNewTime = true;
            }
        }
        
        // The next checkpoint opens once any objective of the current one is done, in this run or
        // an earlier one.
        if (currentCheckpoint.Objectives.Any(item => item.Done == true) && nextCheckpoint != null)
        {
            nextCheckpoint.Unlocked = true;
        }

        SmoothCamera2D.instance.SetTarget(cameraTarget);

        GameInfo.CurrentWindow = Enums.Window.Victory;

        VehiclePart vehiclePart = null;
        // A part is granted only when CalculateObjectives reports all three objectives done with
        // at least one newly earned; it is a random part or the checkpoint's fixed reward.
        if (completed)
        {
            StatsCounter.instance.AddThreeStar();
            if (currentCheckpoint.RandomPart)
            {
                vehiclePart = BellariaUtils.random_VehiclePart_COINS();
            }
            else
            {
                vehiclePart = currentCheckpoint.reward;
            }
            if(vehiclePart != null)
                PlayerProgression.VehicleParts.Add(vehiclePart);
        }

        UIManagerGame.instance.ShowVictoryWindow(objectivesCompleted, currentCheckpoint.Objectives, vehiclePart, isNewTime, isFirstTime);
        GameSoundManager.instance.PlayFanfare(true);

        Car.instance.DisableMotors(true);

		DataConnectHandler.Instance.postCommonUserLog (4);
   }

    void OnBossVictory()
    {
        // CurrentEpisode is 1-based: episodeIndex is the current episode's list position, and
        // episodeId doubles as the list position of the next episode.
        int episodeIndex = GameInfo.CurrentEpisode - 1;
        int episodeId = GameInfo.CurrentEpisode;
        Time.timeScale = 1f;
        GameManager.IsPaused = false;
        GameManager.IsDead = false;
        GameManager.FailCounter = 0;
        GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;

        // Rewards and progress moves happen only on the first boss win of the episode.
        if (!GameInfo.CurrentEpisodeData.BossBeaten)
        {
            foreach(var reward in PlayerProgression.Episodes[episodeIndex].EpisodeRewards)
            {
                if (reward.RewardType == Enums.Reward.PremiumCredits)
                {
                	// Gem rewards go through the IAP handler, and the episode's ClaimedGemReward
                	// is set in its completion callback. Other reward types are granted directly.
                	GameInfo.CurrentIapHandler.AddGem(reward.RewardValue,20480+episodeIndex,delegate() {
                        PlayerProgression.Episodes[episodeIndex].ClaimedGemReward = true;
                    });
                }
                else
                    reward.GetReward();
            }

            PlayerProgression.LastActiveEpisode = episodeId + 1;
            PlayerProgression.LastActiveCheckpoint = 1;

            PlayerProgression.CurrentActiveEpisode = PlayerProgression.LastActiveEpisode;
            PlayerProgression.CurrentActiveCheckpoint = PlayerProgression.LastActiveCheckpoint;

            StatsCounter.instance.AddLevelComplete();
        }

        GameInfo.CurrentEpisodeData.BossBeaten = true;

        // Guarded so the final episode doesn't index past the end of Episodes; otherwise the next
        // episode and its first checkpoint become available.
        if (GameInfo.CurrentEpisode < PlayerProgression.Episodes.Count)
        {
            PlayerProgression.Episodes[episodeId].Available = true;
            PlayerProgression.Episodes[episodeId].Checkpoints[0].Unlocked = true;
        }
        GameInfo.NeedShowCommitDialog = true;
        GameInfo.IsRetry = true;
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.PreviousWindow = Enums.Window.Game;
        GameInfo.CutScene = Enums.CutScene.AfterScene;
        BackButtonDisabled = true;
        GUIButtonsDisabled = true;
        Invoke("LoadMenu", 0.75f);
        CurtainPanel.instance.Toggle();
    }

    void OnBossLose()
    {
        Time.timeScale = 1f;
        IngameCharacterController.instance.Die(Enums.DeathType.BossLose);
    }
    
    void PlayVictoryWindow()
    {
        GameSoundManager.instance.PlayVictoryWindow();
    }

    public void FinishEpisode(bool playerWin = true)
    {
        if (playerWin)
        {

            GameSoundManager.instance.PlayFanfare(true);
            OnBossVictory();
        }
        else
        {
            OnBossLose();
        }
    }
    
    public void FinishGame()
    {
        if (GameInfo.CurrentVehicle.SkillEnable) GameInfo.CurrentVehicle.DeactivateMaxUpgradeSkill();
        GameInfo.NextScene = Enums.Scene.CutScene;
        GameInfo.CutScene = Enums.CutScene.AfterScene;
        GameInfo.NextScene = Enums.Scene.CutScene;
    }
	
	public void UseBoost()
	{
		GameSoundManager.instance.PlayRedBullSlurb();
        if (!GameInfo.Tutorial)
        {
            if (GameInfo.BoostCount > 0)
            {
                Car.instance.IsFarting = true;
                IngameCharacterController.instance.FartFace();
                GameInfo.BoostCount--;
                StatsCounter.instance.AddBoost();
                // With the F1 max upgrade, each boost also starts or extends the invincibility
                // timer.
                if(GameEvents.instance.F1MaxUpgrade)
                {
                    GameEvents.instance.F1Invincible = true;
                }
                UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
            }
        }
        else
        { 
            // In the tutorial, boosts come from TutorialManager's own count and leave
            // GameInfo.BoostCount unchanged.
            if (TutorialManager.instance.BoostShots > 0)
            {
                Car.instance.IsFarting = true;
                IngameCharacterController.instance.FartFace();
                TutorialManager.instance.BoostShots--;
                UIManagerGame.instance.HideFartButton(TutorialManager.instance.BoostShots);
            }
        }
	}
	
    public void UseBoost_collect()
    {
        GameSoundManager.instance.PlayRedBullSlurb();
        Car.instance.IsFarting = true;
        IngameCharacterController.instance.FartFace();
        UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
    }
    
    public void UseSpring()
	{
        // No jump while the front or rear air flag on CarInfo is set.
        if(CarInfo.isFrontAir || CarInfo.isRearAir)
            return;
        if (!GameInfo.Tutorial)
        {
		    Car.instance.DoJump();
		    GameInfo.SpringCount--;
		    UIManagerGame.instance.HideSpringButton(GameInfo.SpringCount);
        }
        else
        {
            if(TutorialManager.instance.SpringShots > 0)
            {
                Car.instance.DoJump();
                TutorialManager.instance.SpringShots--;
                UIManagerGame.instance.HideSpringButton(TutorialManager.instance.SpringShots);
            }
        }
	}

    public void OnNextButtonClick()
    {
        // Moves to the next 1-based checkpoint and loads its data, then goes through the restart
        // path, including its fuel check.
        GameInfo.CurrentCheckpoint++;
    
        GameInfo.CurrentCheckpointData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[GameInfo.CurrentCheckpoint - 1];

        OnRestartButtonClick();
    }

    public void ToggleCountdown(int count)
    {
        GameSoundManager.instance.PlayCountDownTick(count);
        UIManagerGame.instance.SetCountdownText(count.ToString());
        // At zero or below, the number is shown first and then the countdown text is hidden.
        if (count <= 0)
        {
            EndCountdown();
        }
    }

    public void EndCountdown()
    {
        UIManagerGame.instance.HideCountdownText();
    }

    public void GetToken(int tokenCollect)
    {
        TokenCount += tokenCollect;
        if(whenGetToken != null)
            whenGetToken();
    }
    
    /// <summary>
    /// Scores each objective type, setting Done and awarding a star when newly met; objectives
    /// already done just add to the count. Returns true only when at least one objective was not
    /// done on entry and the count reaches exactly 3. With one of three still open and now met,
    /// that gives 1 and 3, so true. A checkpoint already fully done gives 0 not-done-before, so
    /// false and no second part.
    /// </summary>
    private bool CalculateObjectives(CheckpointData currentCheckpoint, ref int objectivesCompleted)
    {
        int notDoneBefore = 0;
        foreach (var objective in currentCheckpoint.Objectives)
        {
            if (!objective.Done)
            {
                notDoneBefore++;
            }
            if (objective is Completed)
            {
                if (!objective.Done)
                {
                    objective.Done = true;
                    objectivesCompleted++;
                    StatsCounter.instance.AddLevelStar();
                    Stars.instance.SetStar(objective);
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if (objective is FastTime)
            {
                if (!objective.Done)
                {
                    var item = objective as FastTime;
                    // FastTime passes when the run time is strictly below the requirement plus
                    // GameInfo.ExtraTime.
                    if (GameManager.AscendingTimer < item.Requirement + GameInfo.ExtraTime)
                    {
                        objective.Done = true;
                        objectivesCompleted++;
                        StatsCounter.instance.AddLevelStar();
                        Stars.instance.SetStar(objective);
                    }
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if (objective is NoDamage)
            {
                if (!objective.Done)
                {
                    if (!GameManager.DamageTaken)
                    {
                        objective.Done = true;
                        objectivesCompleted++;
                        StatsCounter.instance.AddLevelStar();
                        Stars.instance.SetStar(objective);
                    }
                }
                else
                {
                    objectivesCompleted++;
                }
            }
            else if (objective is BallSack)
            {
                var item = objective as BallSack;
                // Without a SackCounter in the scene, a BallSack objective is neither scored nor
                // counted, even if already done.
                if(SackCounter.instance != null)
                {
                if (!objective.Done)
                {
                    if (SackCounter.instance.SackCount >= item.Requirement)
                    {
                        objectivesCompleted++;
                        objective.Done = true;
                        StatsCounter.instance.AddLevelStar();
                        Stars.instance.SetStar(objective);
                    }
                    
                }
                else
                {
                    objectivesCompleted++;
                }
                }
            }
        }

        return notDoneBefore > 0 && objectivesCompleted == 3;
    }

    public bool F1Invincible
    {
        get{
            return Invincible;
        }
        set{
            Invincible = value;
            // Setting true cancels any pending reset and schedules a new one, so repeated boosts
            // extend the window. Setting false leaves any pending reset scheduled.
            if(value)
            {                    
                CancelInvoke("DisableInvincible");
                Invoke("DisableInvincible",Car.FartingTime+ExtreInvincibleTime);
            }
        }
    }

    void DisableInvincible()
    {
        Invincible = false;
    }

    public void BatmanCarMaxUpgrade()
    {
        StartCoroutine(BatmanCarSkill());
    }

    IEnumerator BatmanCarSkill()
    {
        yield return new WaitForSeconds(1f);
        // Runs after a one-second scaled delay, and each call multiplies gravity again: two calls
        // give 0.85 × 0.85 = 0.7225.
        Car.instance.rigidbody2D.gravityScale *= 0.85f;
    }

    public void OnPremiumCreditButtonClick(PurchaseItem purchasableItem)
    {	    
	    UIManagerGame.instance.HideShop();	    
        if(purchasableItem != null)
	    	Shop.doIapPurchase(purchasableItem); 
	    UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);
    }
    
    
    public void OnCloseShopClick()
    {
	    UIManagerGame.instance.HideShop();
    }
    
    public void OnFriendShareClicked()
    {
    	// The integer overload of Random.Range excludes its upper bound, so this passes 1 to 8.
    	LorviRa.Instance.FriendShare(DDService.OnInGameShareFinished,Random.Range(1,9));
    }
    
    public void OnWeiXinShareClicked()
    {
    	LorviRa.Instance.WeiXinShare(DDService.OnInGameShareFinished,Random.Range(1,9));
    }
    
    public void OnClosePurchaseFailedDialogClicked()
    {
    	UIManagerGame.instance.HidePurchaseFailDialog();
    }
    
    public byte[] GetScreenShot()
    {
    	return new byte[1];
    }

    internal void OnGiftPackClicked(int packID)
    {      
        // Matches the pack by comparing each item's ID with the number formatted as a string; no
        // match shows the purchase-failed dialog.
        PurchaseItem giftPackItem = GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.ID == packID.ToString());
        if (giftPackItem == null)
        {
            UIManagerGame.instance.ShowPurchaseFailedDialog();
        }
        else
        {
		    Shop.doIapPurchase(giftPackItem);
        }
    }
}
