/*
 * Drives the in-game HUD for a single scene: gauge needles, score popups, timer, currency and
 * experience readouts, and the pause, game-over, victory, shop and out-of-fuel panels. Other
 * scripts reach it through the static instance and call its Show/Hide/Update methods. Update moves
 * the RPM and speed needles from CarInfo each frame and watches GameManager for death. Many
 * transitions are delayed with Invoke by method name, so renaming FirstBling, TriggerWin,
 * ShowFartButton or similar silently breaks the timed call. Start must run before
 * ShowVictoryWindow, because it caches the star objects that the delayed bling methods activate.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIManagerGame : MonoBehaviour
{
    private static UIManagerGame _instance;

    /// <summary>
    /// Finds the scene's UIManagerGame on first access and caches it. Unity's overloaded null check
    /// makes a destroyed instance count as null, so the scene is searched again after a reload.
    /// </summary>
    public static UIManagerGame instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<UIManagerGame>();
            }
            return _instance;
        }
    }

    public GameObject TopBar;
    public GameObject BottomBar;
    public GameObject PausePanel;
    public GameObject OutOfFuelPanel;
    public GameObject GameOverNotification;

    public GameObject RPMPointer;
    public GameObject SpeedPointer;

    public GameObject VictoryPanel;
    public GameObject StarContainer;
    public GameObject SampoNotification;

    public GameObject BoostButton;
    public GameObject SpringButton;
    public GameObject ShopPanel;
    public GameObject LoadingMask;
    public GameObject PurchaseFailedDialog;

    public NotificationBox NotificationBox;

    public Transform ProgressBar;

    public TextMesh Timer;
    public TextMesh AirScore;
    public TextMesh SpinScore;
    public TextMesh Credits;
    public TextMesh PremiumCredits;
    public TextMesh PlayerLevel;
    public TextMesh Countdown;
    public TextMesh SpecialDeliveryText;

    public Stars StarsScript;

    public Sprite FlagIcon;
    public Sprite ClockIcon;
    public Sprite NoDamageIcon;
    public Sprite BallSackIcon;

    public LevelUpEffect LevelUp;

    /// <summary>
    /// Target needle angles in degrees for this frame. The old values below hold last frame's angle
    /// as the SmoothDamp starting point.
    /// </summary>
    private float eulerZRpm;
    private float eulerZSpeed;
    /// <summary>
    /// Set once death handling or OutOfFuel has run, so the game-over notification is scheduled at
    /// most once and never after the out-of-fuel panel.
    /// </summary>
    private bool notificationCalled = false;

    /// <summary>
    /// First three children of StarContainer, cached in Start, then activated one by one by the
    /// bling methods.
    /// </summary>
    private GameObject firstStar;
    private GameObject secondStar;
    private GameObject thirdStar;

    private float oldEulerZRpm;
    private float oldEulerZSpeed;

    /// <summary>
    /// Per-needle velocity state that Mathf.SmoothDamp reads and writes through ref between frames.
    /// Sharing one variable between both needles would couple their motion.
    /// </summary>
    private float rpmNeedleVelocity;
    private float speedNeedleVelocity;
    private float velocity3;
    private float velocity4;
    public Sprite[] CharacterIcons;
    
    private List<string> Tips = new List<string> { "Tip.Vehicle1", "Tip.Vehicle2",
													"Tip.Vehicle3", "Tip.Vehicle4", "Tip.Vehicle5",
													"Tip.Vehicle6", "Tip.Vehicle7", "Tip.Vehicle8",
													"Tip.Vehicle9" };
    
    private void Start() {
        // The boost button shows the remaining count. With nothing left, HideFartButton fades it
        // and disables its collider. The 5 second ShowFartButton retry it schedules re-enables the
        // button only when BoostCount is above zero or in the tutorial path.
        if(GameInfo.BoostEnabled) {
            this.BoostButton.SetActive(true);
            BoostButton.transform.FindChild("Boost Sprite/Boost Icon").GetComponent<TextMesh>().text = GameInfo.BoostCount.ToString();

            if(GameInfo.BoostCount <= 0) {
                this.HideFartButton(GameInfo.BoostCount);
            }
        } else {
            this.BoostButton.SetActive(false);
        }
        
        // Same pattern for the spring button, except ShowSpringButton returns early while
        // SpringCount is zero or less.
        if(GameInfo.SpringEnabled) {
            SpringButton.SetActive(true);
            SpringButton.transform.FindChild("amount").GetComponent<TextMesh>().text = GameInfo.SpringCount.ToString();

            if (GameInfo.SpringCount <= 0) {
                this.HideSpringButton(GameInfo.SpringCount);
            }
        } else {
            SpringButton.SetActive(false);
        }
        
        // GetChild throws if StarContainer has fewer than three children, so the star prefab must
        // keep that layout.
        this.firstStar = this.StarContainer.transform.GetChild(0).gameObject;
        this.secondStar = this.StarContainer.transform.GetChild(1).gameObject;
        this.thirdStar = this.StarContainer.transform.GetChild(2).gameObject;

        this.UpdateExperience();

        // Boss battles hide the star display without deactivating it: sprites are turned off and
        // text is made fully transparent, which keeps the objects and their scripts alive.
        if(GameInfo.BossBattle) {
            foreach (SpriteRenderer spriteRenderer in GameObject.Find("Left Corner/Stars").transform.GetComponentsInChildren<SpriteRenderer>()) {
                spriteRenderer.enabled = false;
            }
            foreach (TextMesh textMesh in GameObject.Find("Left Corner/Stars").transform.GetComponentsInChildren<TextMesh>()) {
                textMesh.color = new Color(0, 0, 0, 0);
            }
            // Episode 5 boss battles show the container sprite and the boss special-delivery icon,
            // which starts inactive, so it is found under its parent and its sprite turned on.
            if(GameInfo.CurrentEpisode == 5) {
                GameObject.Find("Left Corner/Stars").transform.GetComponent<SpriteRenderer>().enabled = true;
                GameObject icon = GameObject.Find("Left Corner/Stars").transform.FindChild("Boss Special Delivery Icon").gameObject;
                icon.SetActive(true);
                icon.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }

    private void Update() {
        if (!GameManager.IsPaused) {
            // The MaxRPM check avoids dividing by zero before car data is set. For example, RPM at
            // half of MaxRPM gives LerpAngle(75, -88, 0.5) = -6.5 degrees. The ratio is clamped to
            // 0..1, so over-revving pins the needle at -88.
            if (CarInfo.MaxRPM != 0) {
                this.eulerZRpm = Mathf.LerpAngle(75f, -88f, CarInfo.RPM / CarInfo.MaxRPM);
                // A 0.5 second smoothing time makes the RPM needle lag and sweep, while the speed
                // needle below uses 0.05 and tracks almost immediately.
                this.eulerZRpm = Mathf.SmoothDamp(oldEulerZRpm, this.eulerZRpm, ref rpmNeedleVelocity, 0.5f);
                
                RPMPointer.transform.localEulerAngles = new Vector3(0, 0, this.eulerZRpm);
                this.oldEulerZRpm = this.eulerZRpm;
            }
            
            if (CarInfo.MaxSpeed != 0) {
                // Plain Lerp, also clamped. Half of MaxSpeed maps to Lerp(105, -110, 0.5) = -2.5
                // degrees.
                this.eulerZSpeed = Mathf.Lerp(105f, -110f, CarInfo.Speed / CarInfo.MaxSpeed);
                this.eulerZSpeed = Mathf.SmoothDamp(oldEulerZSpeed, this.eulerZSpeed, ref speedNeedleVelocity, 0.05f);
                
                SpeedPointer.transform.localEulerAngles = new Vector3(0, 0, this.eulerZSpeed);
                this.oldEulerZSpeed = this.eulerZSpeed;
            }
        }

        // Death is detected by polling rather than by an event. The flag makes this run only on
        // the first unpaused frame after death, and the notification appears 4 seconds later.
        if (GameManager.IsDead && !notificationCalled && !GameManager.IsPaused) {
            this.notificationCalled = true;
            GameInfo.CurrentWindow = Enums.Window.Dead;
            GameSoundManager.instance.PlayExplodeMix();

            this.Invoke("ShowGameOverNotification", 4f);
        }
    }

    public void ShowPauseMenu() {
        this.PausePanel.SetActive(true);

        // Update sfx and music status
        if (GameInfo.SFXEnabled) {
            GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (GameInfo.MusicEnabled) {
            GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = false;
        }

        // The restart fuel cost shown depends on the episode: 1 for episodes 1 and 2, and 2 for
        // episodes 3 to 6. Any other episode leaves the text as it was. With unlimited fuel, both
        // the cost text and the fuel icon are hidden instead.
        if (!PlayerProgression.UnlimitedFuel) {
            TextMesh restartCost = PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").GetComponent<TextMesh>();
            switch (GameInfo.CurrentEpisode) {
                case 1:
                    restartCost.text = 1.ToString();
                    break;
                case 2:
                    restartCost.text = 1.ToString();
                    break;
                case 3:
                    restartCost.text = 2.ToString();
                    break;
                case 4:
                    restartCost.text = 2.ToString();
                    break;
                case 5:
                    restartCost.text = 2.ToString();
                    break;
                case 6:
                    restartCost.text = 2.ToString();
                    break;
            }
        } else {
            PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").gameObject.SetActive(false);
            PausePanel.transform.FindChild("Restart Button/Restart Sprite/Fuel Icon").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Restarting the ScoreEffect before changing the text replays the popup animation for each new
    /// air score.
    /// </summary>
    public void SetAirScore(int score) {
        this.AirScore.GetComponent<ScoreEffect>().Restart();
        this.AirScore.text = score.ToString() + "-";
    }
    
    public void ShowLevelUp() {
        this.LevelUp.Restart();
        this.LevelUp.Play();
        // The level-up effect is stopped after 1.1 seconds by a named Invoke, so ShowLevelUp needs
        // no caller follow-up.
        this.Invoke("HideLevelUp", 1.1f);
    }

    public void HideLevelUp() {
        this.LevelUp.Stop();
    }
    
    public void ShowSpinScore() {
        this.SpinScore.GetComponent<MeshRenderer>().enabled = true;
        this.SpinScore.GetComponent<ScoreEffect>().Play();
    }

    /// <summary>
    /// Clearing the text and disabling the renderer together keeps a stale score from flashing when
    /// ShowSpinScore re-enables the renderer.
    /// </summary>
    public void HideSpinScore() {
        this.SpinScore.text = string.Empty;
        this.SpinScore.GetComponent<MeshRenderer>().enabled = false;
        this.SpinScore.GetComponent<ScoreEffect>().Stop();
    }
    public void SetSpinScore(int score) {
        this.SpinScore.GetComponent<ScoreEffect>().Restart();
        this.SpinScore.text = score.ToString() + "-";
    }

    public void ShowAirScore() {
        this.AirScore.GetComponent<MeshRenderer>().enabled = true;
        this.AirScore.GetComponent<ScoreEffect>().Play();
    }

    public void HideAirScore() {
        this.AirScore.text = string.Empty;
        this.AirScore.GetComponent<MeshRenderer>().enabled = false;
        this.AirScore.GetComponent<ScoreEffect>().Stop();
    }

    public void HidePauseMenu() {
        this.PausePanel.SetActive(false);
    }

    public void UpdateExperience() {
        if(GameInfo.CurrentCharacter != null) {
            FreakData.Character character = GameInfo.CurrentCharacter;
            // Bar width scales from 0 to 0.17 by the share of experience gained toward the current
            // level's requirement, indexed by CurrentLevel - 1 so level 1 uses the first entry.
            // For example, 50 of 200 experience gives 0.0425. Lerp clamps the ratio, so surplus
            // experience caps the bar at 0.17. Y and Z scale are kept.
            this.ProgressBar.localScale = new Vector3(Mathf.Lerp(0, 0.17f, (float)character.CurrentExp / (float)character.ExpForUpgrade[character.CurrentLevel - 1]), 
                                                    this.ProgressBar.localScale.y, 
                                                    this.ProgressBar.localScale.z);
            this.PlayerLevel.text = character.CurrentLevel.ToString();
        }
    }
    
    public void UpdateCredits(int value) {
        this.Credits.text = value.ToString();
    }

    public void UpdatePremiumCredits(int value) {
        this.PremiumCredits.text = value.ToString();
    }

    /// <summary>
    /// Reached only through the delayed Invoke from Update. It fills the panel's fuel cost from the
    /// episode data, a random tip, and the map name with the checkpoint number.
    /// </summary>
    private void ShowGameOverNotification() {
        this.GameOverNotification.SetActive(true);
        this.GameOverNotification.transform.FindChild("Restart Button/Restart Sprite/Fuel Text").GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
        // Random.Range with int arguments excludes the upper bound, so any index into
        // Constants.Tips can be picked.
        this.GameOverNotification.transform.FindChild("ProTip Text").GetComponent<Translatable>().SetText(Constants.Tips[UnityEngine.Random.Range(0, Constants.Tips.Length)]);
        this.GameOverNotification.transform.FindChild("Episode Text").GetComponent<Translatable>().SetText(Constants.Maps[GameInfo.CurrentEpisode], " " + GameInfo.CurrentCheckpoint);

        // Passing a null reward makes ShowRewards show the current character's icon instead of a
        // vehicle part.
        ShowRewards(this.GameOverNotification.transform.FindChild("Rewards Container"), null);
        ShowGiftPack();

        // The fail sprite is found by name from the character ID, for example ID 2 selects "Fail
        // Sprite 2". Each character ID therefore needs a matching child.
        this.GameOverNotification.transform.FindChild("Fail Sprites/Fail Sprite " + (byte)GameInfo.CurrentCharacter.ID).gameObject.SetActive(true);
        
        // TimeUp and BossLose get their own messages, and every other death type falls back to the
        // generic game-over text.
        switch (GameManager.deathType) {
            case Enums.DeathType.TimeUp:
                this.GameOverNotification.transform.FindChild("Text").GetComponent<Translatable>().SetText("UI.GameOver_TimeUp");
                break;
            case Enums.DeathType.BossLose:
                this.GameOverNotification.transform.FindChild("Text").GetComponent<Translatable>().SetText("UI.GameOver_Boss");
                break;
            default:
                this.GameOverNotification.transform.FindChild("Text").GetComponent<Translatable>().SetText("UI.GameOver");
                break;
        }
    }
    
    public void ShowGiftPack() {
        this.GameOverNotification.transform.FindChild("Right Container").gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides by disabling renderers and colliders and making text transparent, rather than by
    /// SetActive, so scripts on the bar keep running. There is no matching ShowTopBar;
    /// ShowItem(TopBar) reverses it.
    /// </summary>
    public void HideTopBar() {
        foreach (SpriteRenderer spriteRenderer in TopBar.transform.GetComponentsInChildren<SpriteRenderer>()) {
            spriteRenderer.enabled = false;
        }
        foreach (TextMesh textMesh in TopBar.transform.GetComponentsInChildren<TextMesh>()) {
            textMesh.color = new Color(0, 0, 0, 0);
        }
        foreach (Collider2D collider in TopBar.transform.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = false;
        }
    }

    /// <summary>
    /// Restores text as opaque white, not its earlier color. Items whose text was another color
    /// come back white.
    /// </summary>
    public void ShowItem(GameObject item) {
        foreach (SpriteRenderer spriteRenderer in item.transform.GetComponentsInChildren<SpriteRenderer>()) {
            spriteRenderer.enabled = true;
        }
        foreach (TextMesh textMesh in item.transform.GetComponentsInChildren<TextMesh>()) {
            textMesh.color = new Color(1, 1, 1, 1);
        }
        foreach (Collider2D collider in item.transform.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = true;
        }
    }

    public void HideItem(GameObject item) {
        foreach (SpriteRenderer spriteRenderer in item.transform.GetComponentsInChildren<SpriteRenderer>()) {
            spriteRenderer.enabled = false;
        }
        foreach (TextMesh textMesh in item.transform.GetComponentsInChildren<TextMesh>()) {
            textMesh.color = new Color(0, 0, 0, 0);
        }
        foreach (Collider2D collider in item.transform.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = false;
        }
    }

    public void ShowBottomBar() {
        foreach (SpriteRenderer spriteRenderer in BottomBar.transform.GetComponentsInChildren<SpriteRenderer>()) {
            spriteRenderer.enabled = true;
        }
        foreach (TextMesh textMesh in BottomBar.transform.GetComponentsInChildren<TextMesh>()) {
            textMesh.color = new Color(1, 1, 1, 1);
        }
        foreach (Collider2D collider in BottomBar.transform.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = true;
        }
    }

    public void HideBottomBar() {
        foreach (SpriteRenderer spriteRenderer in BottomBar.transform.GetComponentsInChildren<SpriteRenderer>()) {
            spriteRenderer.enabled = false;
        }
        foreach (TextMesh textMesh in BottomBar.transform.GetComponentsInChildren<TextMesh>()) {
            textMesh.color = new Color(0, 0, 0, 0);
        }
        foreach (Collider2D collider in BottomBar.transform.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = false;
        }
    }

    /// <summary>
    /// Unlike HideBottomBar, this deactivates the objects outright. ShowFartButton checks
    /// BottomBar.activeSelf and so stops re-enabling the boost button afterwards.
    /// </summary>
    public void DisableUI() {
        TopBar.SetActive(false);
        BottomBar.SetActive(false);
    }

    public void DisableBottomUI() {
        this.BottomBar.SetActive(false);
    }

    public void SetDialogueText(string value) {
        GameObject.Find("Dialog Text").GetComponent<TextMesh>().text = value;
    }

    /// <summary>
    /// Stars appear one at a time from 2.5 seconds, 0.5 seconds apart. For 3 objectives the blings
    /// fire at 2.5, 3.0 and 3.5 seconds. Counts outside 1 to 3 show no stars.
    /// </summary>
    public void ShowVictoryWindow(int objectivesCompleted, List<Objective> objectives, VehiclePart reward, bool newBestTime = false, bool firstTime = true) {
        float delay = 2.5f;
        VictoryPanel.SetActive(true);

        if (objectivesCompleted == 3) {
            this.Invoke("FirstBling", delay);
            delay += 0.5f;
            this.Invoke("SecondBling", delay);
            delay += 0.5f;
            this.Invoke("ThirdBling", delay);
            delay += 0.5f;
        }
        else if (objectivesCompleted == 2) {
            this.Invoke("FirstBling", delay);
            delay += 0.5f;
            this.Invoke("SecondBling", delay);
            delay += 0.5f;
        }
        else if (objectivesCompleted == 1) {
            this.Invoke("FirstBling", delay);
            delay += 0.5f;
        }
        // Each objective type fills a fixed slot: Completed uses challenge 1, FastTime challenge
        // 2, and NoDamage or BallSack challenge 3. The OK icon is hidden for each objective not
        // done.
        foreach (Objective objective in objectives) {
            if (objective is Completed) {
                if(!objective.Done) {
                    this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            if (objective is FastTime) {
                if (!objective.Done) {
                    this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }

                // The required time is formatted with the Basic clock format, and
                // GameInfo.ExtraTimeText is appended after it.
                this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 2/Challenge Text").GetComponent<Translatable>().SetText("Challenge.BeatTime", " " + BellariaUtils.GetClockFormat((objective as FastTime).Requirement, Enums.ClockFormat.Basic) + GameInfo.ExtraTimeText);
            }
            if(objective is NoDamage) {
                this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = this.NoDamageIcon;
                
                this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Text").GetComponent<Translatable>().SetText("Challenge.NoDamage");
                if (!objective.Done) {
                    this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            if(objective is BallSack) {
                string challengeText = String.Empty;
                this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = this.BallSackIcon;
				// Sack requirements of 1, 2 or 3 choose a translated line. Any other value leaves
				// the text empty. The text is already translated here, so it is passed to SetText
				// as it is.
				switch((int)(objective as BallSack).Requirement) {
					case 1:
						challengeText = Translatable.GetTranslation("Challenge.DeliverOneSack");
						break;
					case 2:
						challengeText = Translatable.GetTranslation("Challenge.DeliverTwoSacks");
						break;
					case 3:
						challengeText = Translatable.GetTranslation("Challenge.DeliverThreeSacks");
						break;
				}
                this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge Text").GetComponent<Translatable>().SetText(challengeText, false);
                if (!objective.Done) {
                    this.VictoryPanel.transform.FindChild("Challenge Container/Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }
        // The best-time row starts hidden and is shown only when the caller reports a new record.
        // It reads the stored best time, so that must be saved before this call.
        if(newBestTime) {
            this.VictoryPanel.transform.FindChild("Best Time Container").gameObject.SetActive(true);
            this.VictoryPanel.transform.FindChild("Best Time Container/Best Time Value").GetComponent<TextMesh>().text = BellariaUtils.GetClockFormat(GameInfo.CurrentCheckpointData.BestTime, Enums.ClockFormat.WatchClock);
        }
        ShowRewards(this.VictoryPanel.transform.FindChild("Rewards Container"), reward);

        // The share panel is offered only for a full three-objective result.
        if(objectivesCompleted >= 3) {
            ShowInGameSharePanel(this.VictoryPanel.transform.FindChild("Right Container"));
        }

        // The panel is filled while active, then hidden, and TriggerWin shows it again 1 second
        // later. The star blings from 2.5 seconds on therefore play after it is visible.
        this.VictoryPanel.SetActive(false);
        this.Invoke("TriggerWin", 1f);
    }

    /// <summary>
    /// Refreshes both currency readouts from PlayerProgression, then replaces the panel's buy
    /// button with a "bought" message.
    /// </summary>
    public void VehicleBought(Transform Panel) {
        this.UpdatePremiumCredits(PlayerProgression.PremiumCredits);
        this.UpdateCredits(PlayerProgression.Credits);
        Panel.transform.FindChild("buy-button").gameObject.SetActive(false);
        Panel.transform.FindChild("result-text").GetComponent<Translatable>().SetText("Common.Bought");
    }

    public void VehicleNotBought(Transform Panel) {
        Panel.transform.FindChild("buy-button").gameObject.SetActive(false);
        Panel.transform.FindChild("result-text").GetComponent<Translatable>().SetText("UI.NotEnoughGems");

    }

    /// <summary>
    /// Experience and token totals come from GameEvents. A reward prefab is loaded from Resources
    /// by its path and placed under the victory panel's rewardItem slot.
    /// </summary>
    public void ShowRewards(Transform Target, VehiclePart reward) {
        Target.FindChild("exp/amount-text").GetComponent<TextMesh>().text = GameEvents.instance.ExperienceCount.ToString();
        Target.FindChild("tokens/amount-text").GetComponent<TextMesh>().text = GameEvents.instance.TokenCount.ToString();

        if (reward != null) {
            GameObject rewardGameObject = Instantiate(Resources.Load(reward.path)) as GameObject;
            Transform rewardContainer = this.VictoryPanel.transform.FindChild("Rewards Container/rewardItem");
            // Only the prefab's first child gets the container's layer. It must hold the visible
            // part for the reward to be drawn with the panel.
            rewardGameObject.transform.GetChild(0).gameObject.layer = rewardContainer.gameObject.layer;
            rewardGameObject.transform.parent = rewardContainer;
            rewardGameObject.transform.position = rewardContainer.position;

            Target.FindChild("character-slot/character-icon").gameObject.SetActive(false);
        }
        else {
            Target.FindChild("character-slot/character-icon").gameObject.SetActive(true);
			// The icon is chosen by casting the character ID to an index, so CharacterIcons must
			// be ordered by ID.
			Target.FindChild("character-slot/character-icon").GetComponent<SpriteRenderer>().sprite = this.CharacterIcons[(int)GameInfo.CurrentCharacter.ID];
        }
    }

    private void ShowInGameSharePanel(Transform Target) {
        Target.gameObject.SetActive(true);
        Target.FindChild("SharePanel").gameObject.SetActive(true);
    }

	/// <summary>
	/// The current window is saved so HideShop can restore it. Calling ShowShop twice without
	/// HideShop saves Shop as the previous window.
	/// </summary>
	public void ShowShop() {
		this.ShopPanel.SetActive(true);
		GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Enums.Window.Shop;
	}

	public void HideShop() {
		GameInfo.CurrentWindow = GameInfo.PreviousWindow;
		this.ShopPanel.SetActive(false);
	}

    private void TriggerWin() {
        VictoryPanel.SetActive(true);
    }

    /// <summary>
    /// Each bling activates its cached star, plays the star's child particle system and the
    /// star-hit sound. All three bling methods use the same steps on a different star.
    /// </summary>
    private void FirstBling() {
        this.firstStar.SetActive(true);
        this.firstStar.GetComponentInChildren<ParticleSystem>().Play();

        GameSoundManager.instance.PlayStarHit();
    }

    private void SecondBling() {
        this.secondStar.SetActive(true);
        this.secondStar.GetComponentInChildren<ParticleSystem>().Play();
        GameSoundManager.instance.PlayStarHit();
    }

    private void ThirdBling() {
        this.thirdStar.SetActive(true);
        this.thirdStar.GetComponentInChildren<ParticleSystem>().Play();
        GameSoundManager.instance.PlayStarHit();
    }

    public void UpdateTimer(int time) {
        if(!GameManager.IsPaused || !GameManager.IsDead) {
            // Formats the int time with the Basic clock style from BellariaUtils.
            this.Timer.text = BellariaUtils.GetClockFormat(time, Enums.ClockFormat.Basic);
        }
    }

    /// <summary>
    /// Shows progress as "count/target" in red while short of the target and white once reached.
    /// For example, 1/3 is red and 3/3 is white.
    /// </summary>
    public void UpdateSpecialDeliveryText(int count, int target) {
        this.SpecialDeliveryText.text = count + "/" + target;

        if(count < target) {
            this.SpecialDeliveryText.color = Constants.TEXT_RED;
        } else {
            this.SpecialDeliveryText.color = Constants.TEXT_WHITE;
        }
    }

    public void ChangeTimerColor(Color color) {
        this.Timer.color = color;
    }
    
    /// <summary>
    /// Setting notificationCalled stops Update from later scheduling the game-over notification.
    /// Back and GUI buttons are re-enabled so the out-of-fuel panel can be used, and any open pause
    /// or victory panel is closed first.
    /// </summary>
    public void OutOfFuel() {
        this.notificationCalled = true;
        GameEvents.instance.BackButtonDisabled = false;
        GameEvents.instance.GUIButtonsDisabled = false;
        if(this.PausePanel.activeSelf) {
            this.PausePanel.SetActive(false);
        }
        if(this.VictoryPanel.activeSelf) {
            this.VictoryPanel.SetActive(false);
        }
        this.OutOfFuelPanel.SetActive(true);
    }

    /// <summary>
    /// Fades the boost button, blocks its input and schedules ShowFartButton in 5 seconds, which
    /// acts as a cooldown between boosts.
    /// </summary>
    public void HideFartButton(int shotsLeft) {
        BoostButton.transform.FindChild("Boost Sprite/Boost Icon").GetComponent<TextMesh>().text = shotsLeft.ToString();
        this.BoostButton.GetComponentInChildren<SpriteRenderer>().color = Constants.FADE_COLOR;
        this.BoostButton.GetComponentInChildren<Collider2D>().enabled = false;
        
        this.Invoke("ShowFartButton", 5f);
    }

    public void HideSpringButton(int amount) {
        SpringButton.transform.FindChild("amount").GetComponent<TextMesh>().text = amount.ToString();
        this.SpringButton.GetComponentInChildren<SpriteRenderer>().color = Constants.FADE_COLOR;
        this.SpringButton.GetComponentInChildren<Collider2D>().enabled = false;

        this.Invoke("ShowSpringButton", 5f);
    }

    private void ShowSpringButton() {
        // With no springs left, the button stays faded and no further retry is scheduled.
        if (GameInfo.SpringCount <= 0) return;
            
        if(this.SpringButton != null) {
            this.SpringButton.GetComponentInChildren<SpriteRenderer>().color = Color.white;
            this.SpringButton.GetComponentInChildren<Collider2D>().enabled = true;
        }
    }

    public void ShowNotification() {
        this.NotificationBox.ShowNotification(Translatable.GetTranslation("UI.Achievement"), Translatable.GetTranslation("UI.AchievementUnlocked"));
    }
    
    public void ShowFartButton() {
        // Re-enables the button only while both the bottom bar and the button are active. Outside
        // the tutorial with progression loaded, it also requires boosts left. Otherwise it is
        // re-enabled without a count check.
        if(this.BottomBar.activeSelf && this.BoostButton.activeSelf) {
            if (!GameInfo.Tutorial && PlayerProgression.Initialized) {
                if (GameInfo.BoostCount > 0) {
                    this.BoostButton.GetComponentInChildren<SpriteRenderer>().color = Color.white;
                    this.BoostButton.GetComponentInChildren<Collider2D>().enabled = true;
                }
            } else {
                this.BoostButton.GetComponentInChildren<SpriteRenderer>().color = Color.white;
                this.BoostButton.GetComponentInChildren<Collider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// The renderer is switched on when needed, so the first SetCountdownText after
    /// HideCountdownText makes the countdown visible again.
    /// </summary>
    public void SetCountdownText(string text) {
        if(!Countdown.GetComponent<MeshRenderer>().enabled) {
            Countdown.GetComponent<MeshRenderer>().enabled = true;
        }
        
        Countdown.text = text;
    }

    public void HideCountdownText() {
        Countdown.GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// For each BallSack objective of the checkpoint, shows SackCounter's live count when the
    /// vehicle is an EscobarCar. Any other vehicle shows 0 against the requirement.
    /// </summary>
    public void SetSackCount(int count) {
        foreach(Objective objective in GameInfo.CurrentCheckpointData.Objectives) {
            if(objective is BallSack) {
                BallSack sackObjective = objective as BallSack;
                if(GameInfo.CurrentVehicle is FreakData.EscobarCar) {
                    this.UpdateSpecialDeliveryText(SackCounter.instance.SackCount, (int)sackObjective.Requirement);
                } else {
                    this.UpdateSpecialDeliveryText(0, (int)sackObjective.Requirement);
                }
            }
        }
    }

    /// <summary>
    /// The message text is set even when hiding the mask, and the key defaults to
    /// "Facebook.Processing".
    /// </summary>
    public void SetLoadingMask(bool value, string messageKey = "Facebook.Processing") {
        this.LoadingMask.transform.FindChild("Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(messageKey);
        this.LoadingMask.SetActive(value);
    }
    
    /// <summary>
    /// Same as the overload above, but also gives the GameLoadingMask component a timeout value.
    /// </summary>
    public void SetLoadingMask(bool value, float timeout, string messageKey = "Facebook.Processing") {
        this.LoadingMask.transform.FindChild("Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(messageKey);
        this.LoadingMask.SetActive(value);
        this.LoadingMask.GetComponent<GameLoadingMask>().Timeout = timeout;
    }

    public void ShowPurchaseFailedDialog() {
        this.PurchaseFailedDialog.SetActive(true);
    }

    public void HidePurchaseFailDialog() {
        this.PurchaseFailedDialog.SetActive(false);
    }
}
