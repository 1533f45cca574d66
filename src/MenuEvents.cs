/*
 * Runs the menu scene's UI: button handlers, the Escape key, timed fuel refills and gift-pack
 * offers. Handlers read and write the shared static state in GameInfo and PlayerProgression, then
 * ask UIManagerMenu to show or hide panels. Paid actions go through Shop.PurchaseItem,
 * GameInfo.CurrentIapHandler.AddGem or Shop.doIapPurchase, and the real state change happens in
 * their success callbacks. Confirmable actions (compose, disturb) store a closure in
 * confirm_Action, and DoConfirmClicked runs it. Starting a level sets GameInfo.NextScene, disables
 * the back button, toggles the curtain and then loads the preloader scene after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MenuEvents : MonoBehaviour {

	/// <summary>
	/// Cached by the instance getter so the scene search runs only until a MenuEvents is found.
	/// </summary>
	private static MenuEvents _instance;
	public static MenuEvents instance
	{
		get
		{
			// FindObjectOfType returns null when no MenuEvents exists in the loaded scenes, so the
			// cache stays null and the search repeats on the next access.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(MenuEvents)) as MenuEvents;	
			}
			return _instance;
		}
	}

	/// <summary>
	/// Static flags with no owner in this class; they are read and written through the type,
	/// without a MenuEvents reference.
	/// </summary>
	public static bool IsDragging { get; set; }
	public static bool IsScrolling { get; set; }
	public static bool IsVerticalScrolling { get; set; }
	public static bool IsHorizontalScrolling { get; set; }

	/// <summary>
	/// While true, Update ignores Escape. Methods that start a scene or panel transition set it
	/// true, and OnCharacterButtonClick and OnSigninPanelButtonClick set it back to false.
	/// </summary>
	public bool BackButtonDisabled { get; set; }

	#region Variables

	public Camera MainCamera;
	public static Vector3 MouseWP;
	public static Vector3 OldMouseWP;

	private Collider2D onPressCollider;
	private Collider2D onReleaseCollider;

	private GameObject _pressedButton;
	public GameObject PressedButton
	{
		get { return _pressedButton;}
		set { _pressedButton = value;}
	}

	/// <summary>
	/// Pending action for the shared confirm dialog, set by OnComposeClicked or OnDisturbClicked
	/// and run once by DoConfirmClicked. The closure captures the costs and rewards computed when
	/// the dialog opened.
	/// </summary>
	private Action confirm_Action;
	#endregion
	
	void Start()
	{		
		// TimedEvents first runs after 0.5 s and then every 0.5 s for the fuel refill. The
		// gift-pack check runs once, 0.5 s after start. The event badge count is refreshed at
		// once.
		InvokeRepeating("TimedEvents",0.5f,0.5f);
		Invoke("CheckGiftPacks",0.5f);

		RefreshEvents();
	}

	/// <summary>
	/// Collects the IDs of gift packs the player has not bought and shows one at random. Packs 1 or
	/// 2 (chosen by GameInfo.buy_white), 3 and 5 are offered only after more than two failures.
	/// Pack 4 is offered when ShowWontDiePackage is set.
	/// </summary>
	private void CheckGiftPacks(){
		List<int> list = new List<int>();
		if(GameManager.FailCounter > 2){
			if(GameInfo.buy_white){
				if(!PlayerProgression.PackageBought[2]){
					list.Add(2);
				}
			}else{
				if(!PlayerProgression.PackageBought[1]){
					list.Add(1);
				}
			}
			
			if(!PlayerProgression.PackageBought[3]){
				list.Add(3);
			}

			if(!PlayerProgression.PackageBought[5]){
				list.Add(5);
			}
		}
		
		if(GameInfo.ShowWontDiePackage && !PlayerProgression.PackageBought[4]){
			GameInfo.ShowWontDiePackage = false;
			list.Add(4);
		}

		// Random.Range with int bounds excludes the upper bound. For example, with list = {1, 3,
		// 5} the index is 0, 1 or 2. No offer appears while the buy-coins flag is set.
		if(list.Count > 0 && !GameInfo.showBuyCoins){
			int random = UnityEngine.Random.Range(0, list.Count);
			UIManagerMenu.instance.ShowGiftPack(list[random]);
		}
	}
	
	//Update is called for every single frame in the game
	void Update () {

		// Escape acts like the back button for whatever GameInfo.CurrentWindow names. Windows not
		// listed in the switch ignore the key.
		if(!BackButtonDisabled && Input.GetKeyDown(KeyCode.Escape)){
			switch(GameInfo.CurrentWindow)
			{
				case Enums.Window.EpisodeSelector : 
					OnBackToMainMenuButtonClick();
					break;
				case Enums.Window.CurtainOption :
					UIManagerMenu.instance.hideCurtainOptions();
					break;
				case Enums.Window.Start :
					LorviRa.Instance.Exit(SDK_Exit_Event);
					break;
				case Enums.Window.Garage :
					// While the shop tutorial is unfinished, back from the garage does nothing, so
					// the player cannot leave the tutorial path. The Characters, MainMenu, Tuning
					// and Stats cases use the same kind of guard with their own tutorial flags.
					if(!PlayerProgression.ShopTutorialCompleted){break;}
					OnPreviousButtonClick();
					break;
				case Enums.Window.Characters :
					if(!PlayerProgression.CharacterTutorialCompleted){break;}
					OnPreviousButtonClick();
					break;
				case Enums.Window.MainMenu :
					if(!PlayerProgression.ShopTutorialCompleted){break;}
					// At the main menu, back either asks the SDK to handle exit, with
					// SDK_Exit_Event deciding whether to quit, or shows the game's own quit
					// dialog.
					if(LorviRa.Instance.useSdkExit)
					{
						LorviRa.Instance.Exit(SDK_Exit_Event);
					}
					else
					{
						UIManagerMenu.instance.ShowExitConfirmationDialog();	
					}
					break;
				case Enums.Window.Events :
					UIManagerMenu.instance.HideEventWindow();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.Tuning :
					if(!PlayerProgression.ShopTutorialCompleted){break;}
					OnPreviousButtonClick();
					break;
				case Enums.Window.Shop :
					UIManagerMenu.instance.HideShop();
					break;
				case Enums.Window.Options :
					UIManagerMenu.instance.HideOptions();
					break;	
				case Enums.Window.Fuel :
					UIManagerMenu.instance.HideFuelWindow();
					break;
				case Enums.Window.LevelPreview :
					UIManagerMenu.instance.HideLevelPreview();
					break;
				case Enums.Window.Stats :
					if(!PlayerProgression.AchievementTutorialCompleted){break;}
					UIManagerMenu.instance.HideStatsWindow();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.UseGems :
					UIManagerMenu.instance.HideOutOfCoinsDialog();
					break;
				case Enums.Window.BuyGems :
					UIManagerMenu.instance.HideBuyGemConfirmation();
					break;
				case Enums.Window.BossPreview :
					UIManagerMenu.instance.HideBossPreview();
					break;
				case Enums.Window.EndlessPreview:
					UIManagerMenu.instance.HideEndlessPreview();
					break;
				case Enums.Window.QuitConfirmation :
					UIManagerMenu.instance.HideExitConfirmationDialog();
					break;
				case Enums.Window.Signin :
					UIManagerMenu.instance.HideSigninPanel();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.Notice :
					UIManagerMenu.instance.hideNoticeDialog();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.ComposeResult :
					UIManagerMenu.instance.HideComposeResult();
					break;
				case Enums.Window.ConfirmDialog:
					UIManagerMenu.instance.HideConfirmDialog();
					break;
				case Enums.Window.ComposeDialog:
					UIManagerMenu.instance.HideComposePanel();
					UIManagerMenu.instance.LoadMainMenu();
					break;
				case Enums.Window.LotteryDialog:
					UIManagerMenu.instance.HideLotteryPanel();
					break;
				case Enums.Window.LotteryRewardDialog:
					UIManagerMenu.instance.HideLotteryRewardPanel();
					break;
			}
		}
	}
	
	#region Auxilliary Methods
	
	/// <summary>
	/// Maps a UI sound kind to a MenuSoundManager call. Values not listed, like the parameter's
	/// default, play the plain click.
	/// </summary>
	public void PlayClickSound(Enums.UISounds sound = Enums.UISounds.Default){
		switch(sound)
		{
			case Enums.UISounds.Default : MenuSoundManager.instance.PlayClick();break;
			case Enums.UISounds.Curtain : MenuSoundManager.instance.PlayCurtain();break;
			case Enums.UISounds.Tab : MenuSoundManager.instance.PlayTab();break;
			case Enums.UISounds.CashRegister : MenuSoundManager.instance.PlayCashRegister();break;
			case Enums.UISounds.UpgradeSound : MenuSoundManager.instance.PlayUpgradeEffect();break;
			case Enums.UISounds.Gasoline : MenuSoundManager.instance.PlayGasolineEffect();break;
			case Enums.UISounds.Splitter : MenuSoundManager.instance.PlaySplitter();break;
			case Enums.UISounds.Jingle : MenuSoundManager.instance.PlayJingle();break;
			case Enums.UISounds.CheckpointJingle : MenuSoundManager.instance.PlayCheckpointJingle();break;
			default : MenuSoundManager.instance.PlayClick();break;
		}
	}
	
	public void onWatchADButtonClicked(){
		// An ad is requested only when the fuel dialog reports that the tank can be filled.
		if(FuelDialog.Instance.CanFullFuelTank()){
			ADManger.Instance.RequestAD();
		}
	}

	/// <summary>
	/// Polls every 0.1 s until the SDK has finished initialising and login has ended, then starts
	/// the game. If either flag never becomes true, the coroutine waits forever and the button
	/// stays active.
	/// </summary>
	IEnumerator OnPlayButtonClicked_Android(GameObject go) {
		while(!LorviRaInit.mSdkInitializeFinished)
		{
			yield return new WaitForSeconds(0.1f);
		}
		while(!LorviRa.Instance.mSdkLoginEnd)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		TalkingDataManager.Instance.EnterGame();
		// The button is disabled and its slide-out animation started so a second press cannot
		// start another run.
		Button button = go.GetComponent<Button>();
		if(button != null)
		{
			button.Disabled = true;
		}
		go.GetComponent<SlideOut>().IsSliding = true;
		CurtainPanel.instance.destoryUseless();
		
		// The first play goes straight into the prologue tutorial: episode 0 and the Game scene,
		// loaded 0.75 s later by LoadGame. Later plays toggle the curtain and show the episode
		// selector.
		if(!PlayerProgression.TutorialCompleted)
		{
			GameInfo.CurrentWindow = Enums.Window.MainMenu;
			GameInfo.NextScene = Enums.Scene.Game;
			GameInfo.Tutorial = true;
			GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(Enums.Episode.Prologue); 
			GameInfo.CurrentEpisode = 0;
			GameInfo.NaivePack = true;
			Invoke("LoadGame",0.75f);
		}
		else
		{
			CurtainPanel.instance.Toggle();
			
			GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
			UIManagerMenu.instance.LoadMainMenu();
		}	
	}
	/// <summary>
	/// Entry point for the play button; all the work runs as a coroutine so it can wait on the SDK.
	/// </summary>
	public void OnPlayButtonClicked(GameObject go)
	{
		StartCoroutine(OnPlayButtonClicked_Android(go));
	}
	
	public void OnCheckpointButtonClick(GameObject go){
		int checkpoint = go.GetComponent<Button>().Parameter;
		GameInfo.CurrentCheckpoint = checkpoint;
		
		// The episode number comes from the parent object's name, so the button hierarchy must
		// keep a parseable number in that name.
		int episode = BellariaUtils.ParseNumber(go.transform.parent.name);
		GameInfo.CurrentEpisodeData = PlayerProgression.GetEpisode(episode);
		GameInfo.CurrentEpisode = episode;
		
		// Boss checkpoints open the boss preview with the pre-scene cutscene selected. All others
		// open the plain level preview.
		GameInfo.CurrentCheckpointData = GameInfo.CurrentEpisodeData.Checkpoints[checkpoint-1];
		if(GameInfo.CurrentCheckpointData.Boss)
		{
			GameInfo.CutScene = Enums.CutScene.PreScene;
			UIManagerMenu.instance.ShowBossPreview();
		}
		else UIManagerMenu.instance.ShowLevelPreview();
	}
	
	public void OnPlayCheckpointButtonClick(ref Enums.UISounds currentSound){
		// Fuel cost is checked before anything changes. With Fuel 2 and cost 3, 2 − 3 = −1 opens
		// the fuel window and tells the caller to play the gasoline sound. With Fuel 3 the result
		// is 0, which passes. Unlimited fuel skips the check.
		if(!PlayerProgression.UnlimitedFuel && (PlayerProgression.Fuel-GameInfo.CurrentEpisodeData.FuelCost) < 0)
		{
			currentSound = Enums.UISounds.Gasoline;
			UIManagerMenu.instance.HideLevelPreview();
			UIManagerMenu.instance.HideBossPreview();
			UIManagerMenu.instance.ShowFuelWindow();
			return;
		}
		
		currentSound = Enums.UISounds.CheckpointJingle;
		// From here on, the run is committed: fuel is spent, the current car is shown in the
		// delivery holder, the last episode and checkpoint are saved, and back is disabled.
		BellariaUtils.UseFuel(GameInfo.CurrentEpisodeData.FuelCost);
		
		setCarDeliverer();

		PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
		PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint;

		BackButtonDisabled = true;
		CurtainPanel.instance.Toggle();
		
		// The map's horizontal offset is stored as a positive number so the episode selector can
		// be scrolled back to it when the player returns.
		GameInfo.PreviousMapPosition = Mathf.Abs(GameObject.Find("Map Holder").transform.position.x);
		if(GameInfo.CurrentCheckpointData.Boss)
		{
			GameInfo.BossBattle = true;
			GameInfo.NextScene = Enums.Scene.CutScene;			
		}
		else 
		{
			GameInfo.BossBattle = false;
			GameInfo.EndlessLevel = false;
			GameInfo.NextScene = Enums.Scene.Game;
		}
		UIManagerMenu.instance.HideLevelPreview();
		UIManagerMenu.instance.HideBossPreview();
		
		// Set before the scene change so that returning from the game goes back to the episode
		// selector.
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector; 
		GameInfo.CurrentWindow = Enums.Window.Game;
			
		DataConnectHandler.Instance.postCommonUserLog(3);  
		// LoadGame saves player data and loads the preloader scene 0.75 s later, after the curtain
		// toggle has started.
		Invoke("LoadGame",0.75f);
	}
	
	
	private void setCarDeliverer(){
		// Instantiates the current vehicle's menu prefab from Resources, applies its upgrade
		// visuals, and places it at the origin of the "Car Deliverer" object. Both the prefab and
		// that object must exist, or the calls that follow fail.
		GameObject car = Instantiate(Resources.Load(GameInfo.CurrentVehicle.MenuPath)) as GameObject; 
		car.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
		car.transform.parent = GameObject.Find("Car Deliverer").transform;
		car.transform.localPosition = Vector3.zero;
	}
	
	public void OnEndlessPlayButtonClicked()
	{
		// Uses the same fuel rule as the checkpoint play, but does not touch the caller's sound
		// and does not hide the preview. It also records the episode without a checkpoint and sets
		// EndlessLevel before loading.
		if(!PlayerProgression.UnlimitedFuel && (PlayerProgression.Fuel-GameInfo.CurrentEpisodeData.FuelCost) < 0)
		{
			UIManagerMenu.instance.ShowFuelWindow();
			return;
		}
		
		BellariaUtils.UseFuel(GameInfo.CurrentEpisodeData.FuelCost);
		
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
		GameInfo.CurrentWindow = Enums.Window.Game;
		
		setCarDeliverer();
		PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode;
		BackButtonDisabled = true;
		CurtainPanel.instance.Toggle();	
		
		GameInfo.NextScene = Enums.Scene.Game;
		GameInfo.EndlessLevel = true;
		Invoke("LoadGame",0.75f);
	}
	
	public void OnEndlessPreviewButtonClicked(int episode)
	{
		GameInfo.CurrentEpisode = episode;
		// The episode argument is 1-based: episode 1 reads Episodes[0].
		GameInfo.CurrentEpisodeData = PlayerProgression.Episodes[GameInfo.CurrentEpisode-1];
		UIManagerMenu.instance.ShowEndlessPreview();
	}
	
	public void OnCloseButtonClick(GameObject go){
	
		// A null object does nothing. Each known tag closes its panel through UIManagerMenu, some
		// return to the main menu, and any other tag just deactivates the object.
		if(go!=null){
			switch(go.tag){
				case "shop_window" : UIManagerMenu.instance.HideShop();break;
				case "options_window" : UIManagerMenu.instance.HideOptions();break;
				case "checkpoint_window" : UIManagerMenu.instance.HideLevelPreview();break;
				case "endless_window": UIManagerMenu.instance.HideEndlessPreview();break;
				case "boss_window": UIManagerMenu.instance.HideBossPreview();break;
				case "stats_window" : UIManagerMenu.instance.HideStatsWindow();UIManagerMenu.instance.LoadMainMenu();break;
				case "fuel_window" : UIManagerMenu.instance.HideFuelWindow();break;
				case "out_of_coins_window" : UIManagerMenu.instance.HideOutOfCoinsDialog();break;
				case "buy_more_gems_dialog" : UIManagerMenu.instance.HideBuyGemConfirmation();break;
				case "exit_confirmation_dialog" : UIManagerMenu.instance.HideExitConfirmationDialog();break;
				case "event_panel" : UIManagerMenu.instance.HideEventWindow();UIManagerMenu.instance.LoadMainMenu();break;
				case "character_panel" : 
					// Closing the character panel advances the character tutorial if it is running
					// and a tutorial manager exists in the scene.
					if(!PlayerProgression.CharacterTutorialCompleted && BaseTutorialManager<TutorialCharacterManager>.Instance != null){
						BaseTutorialManager<TutorialCharacterManager>.Instance.ChangeState();
					}
					UIManagerMenu.instance.HideCharacters();UIManagerMenu.instance.LoadMainMenu();
					break;
				case "sign_in_panel" : UIManagerMenu.instance.HideSigninPanel();UIManagerMenu.instance.LoadMainMenu();break;
				case "reward_panel" : UIManagerMenu.instance.HideRewardDialog();break;
				case "curtain_option_panel" : UIManagerMenu.instance.hideCurtainOptions();break;
				case "notice_dialog" : UIManagerMenu.instance.hideNoticeDialog();UIManagerMenu.instance.LoadMainMenu();break;
				case "compose_result_dialog" : UIManagerMenu.instance.HideComposeResult();break;
				case "buy_window": UIManagerMenu.instance.HideConfirmDialog();break;
				case "composePanel" : UIManagerMenu.instance.HideComposePanel();UIManagerMenu.instance.LoadMainMenu();break;
				case "giftPackPanel" : UIManagerMenu.instance.HideGiftPack();break;
				case "lottery_dialog": UIManagerMenu.instance.HideLotteryPanel(); break;
				case "lottery_reward_dialog": UIManagerMenu.instance.HideLotteryRewardPanel(); break;
				default :go.SetActive(false);break;
			}
		}	
	}
	
	public void OnOptionsButtonClick()
	{
		UIManagerMenu.instance.ShowOptions();
	}
	
	public void OnShopButtonClick(GameObject previousWindow){
		// The shop's return window is the first active panel in the order Tuning, Garage,
		// MainMenu. If none is active, the episode selector is used. An open buy-more-gems dialog
		// is hidden first.
		Enums.Window window = Enums.Window.EpisodeSelector;
		if(previousWindow.CompareTag("buy_more_gems_dialog")){
			previousWindow.SetActive(false);
		}
		
		if(UIManagerMenu.instance.TuningPanel.activeSelf){
			window = Enums.Window.Tuning;
		}else if(UIManagerMenu.instance.GaragePanel.activeSelf){
			window = Enums.Window.Garage;
		}
		else if(UIManagerMenu.instance.MainMenuPanel.activeSelf){
			window = Enums.Window.MainMenu;
		}
		
		UIManagerMenu.instance.ShowShop(window);
	}
	
	public void OnCreditButtonClick(int value)
	{
		float euro = 2.0f;
		// Credits are added only when Shop.BuyCredits reports success. The stats bar is refreshed
		// either way.
		if(Shop.BuyCredits(value,euro))	PlayerProgression.Credits+= value;
		UIManagerMenu.instance.UpdateStats();
	}
	
	public void OnFullFuelButtonClick(PurchaseItem purchasableItem){
		
		if (purchasableItem != null)
		{
			Shop.doIapPurchase(purchasableItem);
		}
	}

	public void OnOneYuanFullFuelButtonClick(PurchaseItem purchasableItem){
		// The one-yuan full-tank purchase is also blocked when the fuel dialog says the tank
		// cannot be filled. The other IAP buttons only check for a null item.
		if (purchasableItem != null && FuelDialog.Instance.CanFullFuelTank())
		{
			Shop.doIapPurchase(purchasableItem);
		}
	}
	
	public void OnPremiumCreditButtonClick(PurchaseItem purchasableItem)
	{
		if (purchasableItem != null)
		{
			Shop.doIapPurchase(purchasableItem);
		}
		UIManagerMenu.instance.UpdateStats();
	}
	
	public void OnNextButtonClick(ref Enums.UISounds currentSound){
		// Next moves forward by window. The garage goes to tuning only for a bought vehicle,
		// tuning goes to the main menu, and the main menu fades music and fades out to the episode
		// selector.
		switch(GameInfo.CurrentWindow){
			case Enums.Window.Garage:
				if(GameInfo.CurrentVehicle.Bought)
				{
					currentSound = Enums.UISounds.Splitter;
					
					GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadTuning();
				}
				break;
			case Enums.Window.Tuning :
				UIManagerMenu.instance.HideTuning();
              	UIManagerMenu.instance.LoadMainMenu();
				break;
			case Enums.Window.MainMenu :
				// Written through the singleton, which is this same component when only one
				// MenuEvents exists.
				instance.BackButtonDisabled = true;
				currentSound = Enums.UISounds.Jingle;
				MenuSoundManager.instance.FadeOutMusic();
				StartCoroutine(UIManagerMenu.instance.FadeOut(GameInfo.CurrentWindow,Enums.Window.EpisodeSelector));
				break;
		}
		
		// Every Next press advances the compose tutorial while it is unfinished, whichever window
		// was active.
		if(!PlayerProgression.ComposeTutorialCompleted){
			BaseTutorialManager<TutorialComposeManager>.Instance.ChangeState();
		}
	}
	
	void LoadGame(){
		// Player data is saved before the scene change, so fuel, last episode and similar changes
		// made just before survive the load.
		BellariaUtils.SavePlayerData(); 
		Application.LoadLevel("PreloaderScene");
	}
	
	public void OnDailyChallengeButtonClicked(){
		
	}
	
	public void OnPreviousButtonClick(){
		// Previous goes back by window: garage or characters to the main menu, and tuning to the
		// garage. Other windows are ignored.
		switch(GameInfo.CurrentWindow){
			case Enums.Window.Garage :
              	UIManagerMenu.instance.HideGarage();
              	UIManagerMenu.instance.LoadMainMenu();
				break;
			case Enums.Window.Characters :
               UIManagerMenu.instance.HideCharacters();
               UIManagerMenu.instance.LoadMainMenu();
               break;
			case Enums.Window.Tuning :
               	UIManagerMenu.instance.HideTuning();
               	UIManagerMenu.instance.LoadGarage();
               	break;
		}
	}
	
	public void OnSFXButtonClick(GameObject go){
		GameInfo.SFXEnabled = !GameInfo.SFXEnabled;
		MenuSoundManager.instance.ToggleSFX(GameInfo.PreviousWindow );
		// bool.ToString gives "True" or "False", so the option is stored as "TRUE" or "FALSE".
		BellariaUtils.SetOption("SFX_ENABLED",GameInfo.SFXEnabled.ToString().ToUpper());
		
		// The child sprite named "Disabled" is shown while SFX is off. The path must match the
		// button's hierarchy.
		go.transform.FindChild("SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
	}
	
	public void OnMusicButtonClick(GameObject go){
		GameInfo.MusicEnabled = !GameInfo.MusicEnabled;
		MenuSoundManager.instance.ToggleMusic(GameInfo.PreviousWindow);
		BellariaUtils.SetOption("MUSIC_ENABLED",GameInfo.MusicEnabled.ToString().ToUpper());

		go.transform.FindChild("Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
	}
	
	public void OnExitButtonClick(){
		LorviRa.Instance.Exit(SDK_Exit_Event);
	}

	private void SDK_Exit_Event(bool confirmed){
		// Called by the SDK after its exit prompt. The app quits only if the player confirmed.
		if(confirmed){
			Application.Quit();
		}
	}
	
	public void OnCarButtonClick(CarItem carItem,ref Enums.UISounds currentSound)
	{
		// A null car item means the garage entry button. From the main menu it opens the garage
		// and advances the shop tutorial if it is unfinished.
		if(carItem == null){
			if(GameInfo.CurrentWindow == Enums.Window.MainMenu){
				currentSound = Enums.UISounds.Splitter;
				UIManagerMenu.instance.HideMainMenu();
				UIManagerMenu.instance.LoadGarage();
				if(!PlayerProgression.ShopTutorialCompleted){
					BaseTutorialManager<TutorialShopManager>.Instance.ChangeState();
				}
			}	
		}else if(carItem.vehicle == GameInfo.CurrentVehicle){
			// Tapping the already-selected car acts only if it is bought. It records the car as
			// last active, then goes garage to tuning or main menu to garage.
			if(carItem.vehicle.Bought)
			{
				currentSound = Enums.UISounds.Splitter;
				
				PlayerProgression.LastActiveVehicle = carItem.vehicle;
				if(GameInfo.CurrentWindow == Enums.Window.Garage){
					GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadTuning();
					if(!PlayerProgression.ShopTutorialCompleted){
						BaseTutorialManager<TutorialShopManager>.Instance.ChangeState();
					}
				}else if(GameInfo.CurrentWindow == Enums.Window.MainMenu){
					UIManagerMenu.instance.HideMainMenu();
					UIManagerMenu.instance.LoadGarage();
					if(!PlayerProgression.ShopTutorialCompleted){
						BaseTutorialManager<TutorialShopManager>.Instance.ChangeState();
					}
				}
			}
		}else{
			// Tapping any other car scrolls the car list so that car snaps to the centre.
			HorizontalScroll<CarScroll>.instance.SetSnapPoint(carItem);
		}
	}	
	
	public void OnCharacterButtonClick(CharacterItem characterItem,ref Enums.UISounds currentSound)
	{
	}
	
	/// <summary>
	/// Tutorial-only top-speed upgrade. It applies the upgrade without any purchase, then refreshes
	/// the tuning panel, the upgrade items and the car settings view.
	/// </summary>
	public void OnShopTutorialUpgradeSpeedClick(ref Enums.UISounds currentSound)
	{
		currentSound = Enums.UISounds.UpgradeSound;
		
		GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
		
		// IndexOf returns −1 if the current vehicle is not in the list, and the indexer would then
		// throw, so CurrentVehicle must be an element of Vehicles.
		int index = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
		PlayerProgression.Vehicles[index].TopSpeedUpgrades++;
		
		// update tuning panel
		TuningPanel.instance.Refresh();
		// update upgrade items
		foreach(var upgradeItem in FindObjectsOfType<UpgradeItem>())
		{
			upgradeItem.Refresh();
		}
		
		ShowCarSetting showCarSetting = GameObject.Find("show_car_settings").GetComponent<ShowCarSetting>();
		showCarSetting.refresh();
		
		BaseTutorialManager<TutorialShopManager>.Instance.ChangeState();
		
		// The max-upgrade stat is counted each time the vehicle reports MaxUpgrade after an
		// upgrade.
		if(PlayerProgression.Vehicles[index].MaxUpgrade){
			StatsCounter_Menu.instance.AddMaxUpgrade();
		}
	}
	
	public void OnTutoialFreakStuffClick(FreakShopItem freakShopItem,ref Enums.UISounds currentSound)
	{
		// Tutorial copy of buyFreakStuff_success without payment. An unbought item becomes bought.
		// An item with MaxCount 1 or less is marked bought again. Otherwise Count goes up by one
		// until it reaches MaxCount, and further clicks change nothing.
		FreakData.FreakItem freakItem = GameInfo.GetFreakItem(freakShopItem.FreakItemCode);
		if(!freakShopItem.Bought)
		{
			currentSound	= Enums.UISounds.CashRegister;
			
			// update results structure
			freakItem.Buy = true;
			
			if(GameInfo.CurrentWindow == Enums.Window.Tuning){
				GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();}
			else if(freakShopItem.FreakItemCode == Enums.FreakItem.ExtraTime
				&& GameInfo.CurrentWindow == Enums.Window.LevelPreview){
				
				UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").localPosition = Vector3.zero;
				UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").GetComponent<ParticleSystem>().Play();
			}
		}else if(freakShopItem.MaxCount <= 1){
			freakItem.Buy = true;
		}
		else if(freakItem.Count < freakItem.MaxCount){
			currentSound = Enums.UISounds.CashRegister;
			freakItem.Count ++;
		}
		
		BaseTutorialManager<TutorialShopManager>.Instance.ChangeState();
		freakShopItem.Refresh();
	}
	
	public void OnUpgradeButtonClick(UpgradeItem upgradeItem)
	{
		// Payment runs first. Only the success callback applies the upgrade. On failure, a click
		// sounds, error code 4 opens the out-of-coins dialog for this price, and error 1 opens the
		// shop returning to tuning.
		Shop.PurchaseItem(upgradeItem.CreditType, upgradeItem.Price,"VehilceUpgrade"+upgradeItem.UpgradeType.ToString(),delegate(){
			Upgrade_success(upgradeItem);
		},delegate(int errorcode){
			PlayClickSound();
			if(errorcode == 4){//not enough coins
				outOfCoins(upgradeItem.Price);
			}else if(errorcode == 1){ //not enough gems
				UIManagerMenu.instance.ShowShop(Enums.Window.Tuning);
			}		


		});
	}
	
	
	private void Upgrade_success(UpgradeItem upgradeItem)
	{
		PlayClickSound(Enums.UISounds.UpgradeSound);
		GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
		// Same index rule as the tutorial upgrade. The switch raises the counter for the purchased
		// upgrade kind.
		int index = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
		switch(upgradeItem.UpgradeType)
		{
			case Enums.CarUpgrade.TopSpeed : PlayerProgression.Vehicles[index].TopSpeedUpgrades++; break;
			case Enums.CarUpgrade.Spin : PlayerProgression.Vehicles[index].SpinUpgrades++; break;
			case Enums.CarUpgrade.Suspension : PlayerProgression.Vehicles[index].SuspensionUpgrades++; break;
			case Enums.CarUpgrade.Tires : PlayerProgression.Vehicles[index].TireUpgrades++; break;
		}
		
		// update tuning panel
		TuningPanel.instance.Refresh();
		// update upgrade items
		foreach(var upgradeItemx in FindObjectsOfType<UpgradeItem>())
		{
			upgradeItemx.Refresh();
		}
		
		UIManagerMenu.instance.UpdateStats();
		
		ShowCarSetting showCarSetting = GameObject.Find("show_car_settings").GetComponent<ShowCarSetting>();
		showCarSetting.refresh();
		
		if(PlayerProgression.Vehicles[index].MaxUpgrade){
			StatsCounter_Menu.instance.AddMaxUpgrade();
		}
	}
	
	public void OnFreakStuffButtonClick(FreakShopItem freakShopItem){
		
		// The purchase label is "Item" plus the item code, and the success and failure handlers
		// below do the rest.
		Shop.PurchaseItem(freakShopItem.CreditType, freakShopItem.Price,"Item"+freakShopItem.FreakItemCode.ToString(),delegate(){
			buyFreakStuff_success(freakShopItem);
		},buyFreakStuff_failure);

	}

	private void buyFreakStuff_success(FreakShopItem freakShopItem){
		FreakData.FreakItem freakItem = GameInfo.GetFreakItem(freakShopItem.FreakItemCode);
		// Sparkles play in the tuning window. An ExtraTime item bought from the level preview
		// instead plays the effect under "Challenge 2". Every success also counts toward the
		// freak-stuff stat.
		if(!freakShopItem.Bought)
		{
			PlayClickSound(Enums.UISounds.CashRegister);
			
			// update results structure
			freakItem.Buy = true;
			
			if(GameInfo.CurrentWindow == Enums.Window.Tuning){
				GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();}
			else if(freakShopItem.FreakItemCode == Enums.FreakItem.ExtraTime
				&& GameInfo.CurrentWindow == Enums.Window.LevelPreview){
				
				UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").localPosition = Vector3.zero;
				UIManagerMenu.instance.LevelPanel.transform.FindChild("Challenge 2/ExtraTime_Sparkles").GetComponent<ParticleSystem>().Play();
			}
		}else if(freakShopItem.MaxCount <= 1){
			freakItem.Buy = true;
		}
		else if(freakItem.Count < freakItem.MaxCount){
			PlayClickSound(Enums.UISounds.CashRegister);
			freakItem.Count ++;
		}
		
		StatsCounter_Menu.instance.AddFreakStuffCount();
		freakShopItem.Refresh();
		UIManagerMenu.instance.UpdateStats();
	}
	
	private void buyFreakStuff_failure(int errorcode){
		PlayClickSound();
		if(errorcode == 1){ //not enough gems
			// When gems run short, the shop returns to the episode selector if that was the
			// previous window, and to tuning otherwise.
			if(GameInfo.PreviousWindow == Enums.Window.EpisodeSelector){
				UIManagerMenu.instance.ShowShop(Enums.Window.EpisodeSelector);
			}else{
				UIManagerMenu.instance.ShowShop(Enums.Window.Tuning);
			}
			
		}
	}
	
	public static void UpdateAchievements(Stats stats)
	{
		// Only a non-null completed achievement shows the popup. Which achievement it was is not
		// passed on.
		Achievement completedAchievement = AchievementManager.IsCompleted(stats);
		if(completedAchievement!=null)
		{
			UIManagerMenu.instance.ShowNewAchievement();
		}
	}
	
	public void TuningTabButtonClick(Enums.TuningTab tab){
		UIManagerMenu.instance.ChangeTuningTab(tab);
	}

	public void ComposeTabButtonClick(Enums.ComposeTab tab){
		UIManagerMenu.instance.ChangeComposeTabs(tab);
	}
	
	public void ChallengeButtonClick()
	{
		GameInfo.CurrentGameMode = Enums.GameMode.Challenge;
		GameInfo.NextScene = Enums.Scene.Game;
		Application.LoadLevel("PreloaderScene");
	}
	
	public void OnDailyDropDownClicked(GameObject go){
		go.GetComponent<DropDown>().Toggle();
	}
	
	public void BuyFreakStuffButtonClick(FreakData.FreakItem freakItem){
	}

	public void OnFuelButtonClick(){

		UIManagerMenu.instance.ShowFuelWindow();
	}
	
	public void OnStatsButtonClick(){
		UIManagerMenu.instance.ShowStatsWindow();
		if(!PlayerProgression.AchievementTutorialCompleted){
			BaseTutorialManager<TutorialAchievementManager>.Instance.ChangeState();
		}
	}
	
	public void OnGarageButtonClick(){
		BackButtonDisabled = true;
		MenuSoundManager.instance.FadeInMusic();
		StartCoroutine(UIManagerMenu.instance.FadeOut(Enums.Window.EpisodeSelector,Enums.Window.Tuning));
	}

	
	public void OnReclaimButtonClicked(object objectParameter, Component componentParameter)
	{
		if(!PlayerProgression.AchievementTutorialCompleted && BaseTutorialManager<TutorialAchievementManager>.Instance != null){
			BaseTutorialManager<TutorialAchievementManager>.Instance.ChangeState();
		}
		
		AchievementItem item = componentParameter as AchievementItem;
		Achievement achievementObject = objectParameter as Achievement;
		// The next prize is indexed by how many levels were already reclaimed. LevelsReclaimed 0
		// takes PrizeLevels[0], and so on.
		FreakData.Reward reward = item.Achievement.PrizeLevels[item.Achievement.LevelsReclaimed];
		if(reward.RewardType == Enums.Reward.PremiumCredits){
			
			int gem = reward.RewardValue;

			// Packs the achievement type and reclaim level into one integer over the constant
			// base. Type 2 at level 1, for example, gives 16384 + 32 + 1 = 16417. The term (type ×
			// 16) + level stays unique only while the level is below 16.
			int extra = 16384 + (byte)achievementObject.AchievementType * 16 + item.Achievement.LevelsReclaimed;
			GameInfo.CurrentIapHandler.AddGem(gem, extra,delegate(){
				int matches = 0;
				// The Reclaims list is updated only inside the AddGem callback, so nothing is
				// recorded if adding gems does not complete. Every matching entry is raised, and a
				// new entry with Level 1 is added when none matched.
				foreach(Reclaim reclaim in PlayerProgression.Reclaims){
					if(reclaim.AchievementType == achievementObject.AchievementType){
						matches ++;
						reclaim.Level ++;
					}
				}
				
				if(matches == 0){
					PlayerProgression.Reclaims.Add(new Reclaim(){AchievementType = achievementObject.AchievementType,Level = 1});
				}

				item.Achievement.LevelsReclaimed++;
				item.RefreshItem();
			});
		}else{
			
			// Rewards other than gems are granted at once, without a callback, followed by the
			// same Reclaims bookkeeping.
			reward.GetReward();

			int matches = 0;
			foreach(Reclaim reclaim in PlayerProgression.Reclaims){
				if(reclaim.AchievementType == achievementObject.AchievementType){
					matches ++;
					reclaim.Level ++;
				}
			}
			
			if(matches == 0){
				PlayerProgression.Reclaims.Add(new Reclaim(){AchievementType = achievementObject.AchievementType,Level = 1});
			}

			// update current achievement
			item.Achievement.LevelsReclaimed++;
			item.RefreshItem();	
		}			
	}
	
	public void OnCheckBoxClick(GameObject go)
	{
		if(go.GetComponent<CheckBox>() != null)
		{
			go.GetComponent<CheckBox>().Toggle();
		}
	}
	
	public void OnShareCancelButtonClicked(GameObject go)
	{
		// GetComponentInParent also checks the object itself. A FacebookShare must be found,
		// because .gameObject is read before the null check.
		GameObject window = go.transform.GetComponentInParent<FacebookShare>().gameObject;
		if( window!=null){
			UIManagerMenu.instance.HideShareWindow(window);
		}
	}
	
	// use gems		
	public Enums.UISounds OnUseGemsButtonClicked(Component item)
	{
		Enums.UISounds retVal = Enums.UISounds.Default;
		if(item != null && item is GemDialog)
		{
			GemDialog dialog = item as GemDialog;
			UIManagerMenu.instance.HideOutOfCoinsDialog();
			// The callbacks set the captured retVal, so the returned sound changes only if
			// PurchaseItem invoked a callback before returning; otherwise it stays Default. On
			// success the missing coins are added to Credits.
			Shop.PurchaseItem(Enums.CreditType.PremiumCredits, dialog.GemsNeeded,"Credit"+dialog.CoinsMissing.ToString(),delegate(){
				retVal = Enums.UISounds.CashRegister;
				PlayerProgression.Credits += dialog.CoinsMissing;
			},delegate(int errorcode){
				retVal = Enums.UISounds.Default;
				if(errorcode == 1){//not enough gems
					UIManagerMenu.instance.ShowBuyGemConfirmation();
				}
			});
			
			
		}
		UIManagerMenu.instance.UpdateStats();
		return retVal;
	}
	
	public void OnAchievementsTabClicked()
	{
		UIManagerMenu.instance.ShowAchievementsTab();
	}
	public void OnStatsTabClicked()
	{
		UIManagerMenu.instance.ShowStatsTab();
	}
	// measure fuel time
	private void TimedEvents(){
		// Called every 0.5 s by the InvokeRepeating set up in Start, so at most one unit of fuel
		// is added per call.
		TimeSpan timer = BellariaUtils.UpdateFuelTimer();
		// A negative span means the refill time has passed. Adding it carries the overshoot
		// into LastRefuel, so the next refill is timed from when this one was due, not from now.
		// For example, a timer of -3 seconds sets LastRefuel to 3 seconds ago.
		if(timer < TimeSpan.Zero)
		{
			PlayerProgression.Fuel++;
			PlayerProgression.LastRefuel = DateTime.Now + timer;
			UIManagerMenu.instance.UpdateStats();
		}
	}
	
	public void OnBackToMainMenuButtonClick(){
		// Starts the fade from the episode selector back to the main menu, with the back button
		// disabled during it.
		BackButtonDisabled = true;
		MenuSoundManager.instance.FadeInMusic();
		StartCoroutine(UIManagerMenu.instance.FadeOut(Enums.Window.EpisodeSelector,Enums.Window.MainMenu));
	}

	public void OnCharacterButtonClick(){
		// Opening the characters or sign-in panel enables the back button again after an earlier
		// transition disabled it.
		BackButtonDisabled = false;
		UIManagerMenu.instance.HideMainMenu();
		UIManagerMenu.instance.ShowCharacters();
		
		if(!PlayerProgression.CharacterTutorialCompleted){
			BaseTutorialManager<TutorialCharacterManager>.Instance.ChangeState();
		}
	}
	
	public void OnSigninPanelButtonClick(){
		BackButtonDisabled = false;
		UIManagerMenu.instance.HideMainMenu();
		UIManagerMenu.instance.ShowSigninPanel(); 
	}
	
	public void OnSigninButtonClick(){
		SigninPanel.Instance.SignButtonClick();
		UIManagerMenu.instance.UpdateStats();
	}
	
	public void OnEventsClicked(){
		UIManagerMenu.instance.ShowEventWindow();
	}

	public void OnEventTabClicked(string name){
		event_Panel.instance.ShowEventContent(name);
		HorizontalScroll<event_tabs_scroll>.instance.SelectSnapPoint(name);
	}

	public void OnPreviousCharacterClick()
	{
		// Steps only while inside the list: index 0 has no previous, and the last index has no
		// next. If CurrentCharacter is not in the list, IndexOf gives −1, and Next then selects
		// element 0.
		int index = PlayerProgression.Characters.IndexOf(GameInfo.CurrentCharacter);
		if(index > 0)
		{
			GameInfo.CurrentCharacter = PlayerProgression.Characters[index - 1];
			HorizontalScroll<CharacterScroll>.instance.SetSnapPoint(GameInfo.CurrentCharacter);
		}
	}
	
	public void OnNextCharacterClick()
	{
		int index = PlayerProgression.Characters.IndexOf(GameInfo.CurrentCharacter);
		if(index < PlayerProgression.Characters.Count - 1)
		{
			GameInfo.CurrentCharacter = PlayerProgression.Characters[index+ 1];
			HorizontalScroll<CharacterScroll>.instance.SetSnapPoint(GameInfo.CurrentCharacter);
		}
	}
	
	public void OnPreviousEventTabClick()
	{
		HorizontalScroll<event_tabs_scroll>.instance.SetSnapPoint(-1);
	}
	
	public void OnNextEventTabClick()
	{
		HorizontalScroll<event_tabs_scroll>.instance.SetSnapPoint(1);
	}

	public void OnSelectCharacterClick(ref Enums.UISounds currentSound)
	{
		FreakData.Character character = GameInfo.CurrentCharacter;
		if(character.Bought)
		{
			currentSound = Enums.UISounds.Splitter;

			// A bought character is saved as last active by its list index. An unbought one is
			// purchased at BasePrice with the same error handling as upgrades, where gem failures
			// return the shop to the main menu.
			PlayerProgression.LastActiveCharacter = PlayerProgression.Characters.FindIndex(x=>x.Equals(character));
			GameInfo.previousCharacter = GameInfo.CurrentCharacter;
			UIManagerMenu.instance.HideCharacters();
			UIManagerMenu.instance.LoadMainMenu();
			UIManagerMenu.instance.UpdateStats();
			
		}
		else 
		{
			Shop.PurchaseItem(character.CreditType,character.BasePrice,"Character"+character.ID.ToString(),
			delegate(){
				PlayClickSound(Enums.UISounds.CashRegister);
				buyCharacter_success(character);
			},
			delegate(int errorcode){
				PlayClickSound();
				if(errorcode == 4){//not enough coins
					outOfCoins(character.BasePrice);
				}else if(errorcode == 1){ //not enough gems
					UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
				}
			});
		}
	}
	
	private void buyCharacter_success(FreakData.Character character){
		PlayClickSound(Enums.UISounds.CashRegister);
		character.Bought = true;
		HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x=>x.Equals(character)));
		UIManagerMenu.instance.UpdateStats();
		
		if(!PlayerProgression.CharacterTutorialCompleted){
			BaseTutorialManager<TutorialCharacterManager>.Instance.ChangeState();
		}
	}
	
	public void buyGiftPack(int packID){
		UIManagerMenu.instance.HideGiftPack();
		// With no package for the ID, the failed dialog appears only when buy_white is set;
		// otherwise nothing happens after the gift-pack panel is hidden.
		PurchaseItem packItem = GameInfo.tryGetPackage(packID);
		if(packItem == null){
			if(GameInfo.buy_white){
				UIManagerMenu.instance.ShowFailedDialog(true);
			}
		}else{
			Shop.doIapPurchase(packItem);
		}
	}
	
	public void gotoBuyGem(){
		UIManagerMenu.instance.HideEventWindow();
		UIManagerMenu.instance.LoadMainMenu();
		UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
	}
	
	public void claimEventReward(string name ,EventItem item){
		// The reward tier is the count already claimed, and that count is also folded into the
		// extra code below.
		int claimCount = item.eventData.reclaimed;
		int gems = item.eventData.rewards[claimCount].premiumCredits;
		// Same packing as the achievement reclaim, on a different base. Event type 1 with 0 claims
		// gives 12288 + 16 + 0 = 12304.
		int extra = 12288 + (byte)item.eventType*16 + claimCount;
		GameInfo.CurrentIapHandler.AddGem(gems,extra,delegate{
			BellariaUtils.AddCredits(item.eventData.rewards[claimCount].credits);
			GameInfo.GetFreakItem(Enums.FreakItem.Boost).Count += item.eventData.rewards[claimCount].boosts;
			if(item.eventData.rewards[claimCount].helmet > 0){
				GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Buy = true;
			}
			// Only after AddGem succeeds are credits, boosts and the helmet granted and the claim
			// count raised. RefreshEvents then recomputes the claimable badge from that new count.
			GameInfo.getGiftPack(name).reclaimed ++;
			RefreshEvents();
			item.Refresh();
			event_Panel.instance.SetEventContent(name);
		});
	}
	
	public void OnFriendShareClicked(){
		LorviRa.Instance.FriendShare(DDService.OnShareFinished, 0);
	}
	
	public void OnWeiXinShareClicked(){
		LorviRa.Instance.WeiXinShare(DDService.OnShareFinished, 0);
	}
	
	public void CharacterLevelUp_Credit(ref Enums.UISounds currentSound){
		if(GameInfo.CurrentCharacter.CurrentLevel < GameInfo.CurrentCharacter.MaxLevel){
			
			int price = 0;
			
			// Character ID 0 at level 1 levels up for free (price 0). Otherwise the price is 4
			// credits per missing experience point. With 500 needed and 200 earned, the price is
			// (500 − 200) × 4 = 1200.
			if((byte)GameInfo.CurrentCharacter.ID != 0 || GameInfo.CurrentCharacter.CurrentLevel != 1){
				price = (GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.CurrentLevel-1] - GameInfo.CurrentCharacter.CurrentExp)*4;
			}
			
			
			Shop.PurchaseItem(Enums.CreditType.Credits, price,"CharacterLevelUp",CharacterLevelUp_Credit_success,delegate(int errorcode){
				PlayClickSound();
				if(errorcode == 4){//not enough coins
					outOfCoins(price);
				}
			});
		}
	}
	
	private void CharacterLevelUp_Credit_success(){
		GameInfo.CurrentCharacter.CurrentLevel ++;
		
		// Reaching the top level fills experience to the last threshold and counts a max-level
		// stat. Lower levels start again from 0 experience.
		if(GameInfo.CurrentCharacter.CurrentLevel >= GameInfo.CurrentCharacter.MaxLevel){
			StatsCounter_Menu.instance.AddMaxLevelCount();
			GameInfo.CurrentCharacter.CurrentExp = GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.MaxLevel-1];
		}else{
			GameInfo.CurrentCharacter.CurrentExp = 0;
		}
		HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x=>x.Equals(GameInfo.CurrentCharacter)));
		UIManagerMenu.instance.UpdateStats();
		
		if(!PlayerProgression.CharacterTutorialCompleted){
			BaseTutorialManager<TutorialCharacterManager>.Instance.ChangeState();
		}
	}
	
	public void CharacterLevelUp_PremiumCredit(){
		if(GameInfo.CurrentCharacter.CurrentLevel < GameInfo.CurrentCharacter.MaxLevel){
			// A flat 100 premium credits jumps straight to the maximum level, if the character is
			// below it.
			Shop.PurchaseItem(Enums.CreditType.PremiumCredits, 100,"CharacterMaxLevel" ,CharacterLevelUp_PremiumCredit_success,delegate(int errorcode){
				PlayClickSound();
				if(errorcode == 1){
					UIManagerMenu.instance.ShowShop(Enums.Window.MainMenu);
				}
			});
		}
	}
	
	private void CharacterLevelUp_PremiumCredit_success(){
		PlayClickSound(Enums.UISounds.CashRegister);
		GameInfo.CurrentCharacter.CurrentLevel = GameInfo.CurrentCharacter.MaxLevel;
		GameInfo.CurrentCharacter.CurrentExp = GameInfo.CurrentCharacter.ExpForUpgrade[GameInfo.CurrentCharacter.MaxLevel-1];
		
		HorizontalScroll<CharacterScroll>.instance.SetCharacterInfo(PlayerProgression.Characters.FindIndex(x=>x.Equals(GameInfo.CurrentCharacter)));
		UIManagerMenu.instance.UpdateStats();
		
		StatsCounter_Menu.instance.AddMaxLevelCount();
	}
	
	public void onShowCurtainOptionClicked(){
		UIManagerMenu.instance.showCurtainOptions();
	}
	
	public void onServeClicked(){
		LorviRa.Instance.customService();
	}
	
	public void RefreshEvents()
	{
		int count = 0;
		// Sums the claimable rewards over the two event types. Each event is skipped when its
		// gift-pack record ("event_level" or "event_3star") is missing.
		foreach(baseEvent eventx in AchievementManager.events){
			switch(eventx.eventType){
			case Enums.Event.LevelComplete:
				if(GameInfo.getGiftPack("event_level")!=null)
                count += eventx.checkUp(PlayerProgression.Stats.LevelComplete,GameInfo.getGiftPack("event_level").reclaimed);
				break;
			case Enums.Event.LevelThreeStar:
				if(GameInfo.getGiftPack("event_3star")!=null)
				count += eventx.checkUp(PlayerProgression.Stats.ThreeStar,GameInfo.getGiftPack("event_3star").reclaimed);
				break;
			}
		}
		
		UIManagerMenu.instance.ShowCanClaimEventAmount(count);
	}
	
	public void OnSpinWheelClicked()
	{
		
	}
	
	public void OnTuningVehiclePartClicked(int parameter)
	{
		ComposePanel.instance.showVehicleParts_part((Enums.VehiclePart)(byte)parameter);
	}
	
	public void OnVehiclePartChooseClicked(VehiclePartItem partItem)
	{
		GameInfo.setCurrentVehiclePart(partItem.Part);	
		ComposePanel.instance.showChoosenPart(partItem);
	}
	
	public void OnComposeClicked(){
		
		// While the compose tutorial is running, the button only advances the tutorial.
		if(!PlayerProgression.ComposeTutorialCompleted){
			BaseTutorialManager<TutorialComposeManager>.Instance.ChangeState();
			return;
		}
		
		bool canCompose = false;
		Enums.VehicleLevel toCompose = Enums.VehicleLevel.Level_D;
		// Checks the four part slots 0–3. Each must be chosen and still owned, and all must share
		// one level. The first part sets the level and any mismatch fails. For example, a Level_D
		// engine with a Level_C tire gives "ErrorLevel".
		for(int i= 0;i< 4;i++){
			VehiclePart part = GameInfo.getCurrentPart((Enums.VehiclePart)(byte)i);
			if(part == null || !PlayerProgression.VehicleParts.Contains(part)){
				UIManagerMenu.instance.ShowComposeFail("ErrorPart");
				return;
			}else{
				if(!canCompose){
					toCompose = part.partLevel;
					canCompose = true;
				}else{
					if(toCompose != part.partLevel){
						UIManagerMenu.instance.ShowComposeFail("ErrorLevel");
						return;
					}
				}
			}
			
		}

		// Relies on enum ordering to cap the target level at Level_S.
		if(toCompose > Enums.VehicleLevel.Level_S){
			toCompose = Enums.VehicleLevel.Level_S;
		}
		
		int creditcost = BellariaUtils.VehicleCompose_CreditCost(toCompose);
		int premiumcost = BellariaUtils.VehicleCompose_PremiumCreditCost(toCompose);
		
		// Costs are fixed now. Confirming later charges these amounts, even if the balance changed
		// in between.
		confirm_Action = delegate {
			Confirm_Compose(toCompose,premiumcost,creditcost);
		};
		UIManagerMenu.instance.ShowConfirmDialog(toCompose,premiumcost,creditcost);
	}
	
	private void Confirm_Compose(Enums.VehicleLevel level,int premiumcost,int creditcost){
		UIManagerMenu.instance.HideConfirmDialog();
		// Credits are checked up front but deducted only in the gem purchase's success callback,
		// after the random vehicle is created. Too few credits opens the out-of-coins dialog
		// instead.
		if(Shop.CanAfford(Enums.CreditType.Credits,creditcost)){
		Shop.PurchaseItem(Enums.CreditType.PremiumCredits, premiumcost,"ComposeVehicle_Level:"+level.ToString(),delegate{
			FreakData.Vehicle vehicle = BellariaUtils.CreateRandomVehicle(level);
			PlayerProgression.Credits -=creditcost;
			Compose_success(vehicle);
			},delegate(int errorcode){
				if(errorcode == 1){
					UIManagerMenu.instance.ShowShop(Enums.Window.ComposeDialog);
				}
			});
		}else{
			outOfCoins(creditcost);
		}
	}
	
	public void Compose_success(FreakData.Vehicle vehicle){
			PlayClickSound(Enums.UISounds.UpgradeSound);
			// Removes the four currently chosen parts. The new vehicle goes to the front of the
			// list, and the data is saved at once.
			for(int i = 0;i < 4;i++){
				VehiclePart part = GameInfo.getCurrentPart((Enums.VehiclePart)(byte)i);
				PlayerProgression.VehicleParts.Remove(part);
			}
			StatsCounter_Menu.instance.AddComposeCount();
			PlayerProgression.Vehicles.Insert(0,vehicle);
			UIManagerMenu.instance.ShowComposeSuccess(vehicle);
			ComposePanel.instance.clearChoosenPart();
			UIManagerMenu.instance.UpdateStats();
			
			BellariaUtils.SavePlayerData();
	}
	
	public void OnDisturbClicked(DisturbItem disturbItem){
		FreakData.Vehicle vehicle = disturbItem.vehicle;
		// Parameter must still index this same vehicle. If the list has changed, the disturb list
		// is redrawn instead of paying out.
		if(vehicle.Equals(PlayerProgression.Vehicles[disturbItem.Parameter])){
			Dictionary<Enums.CreditType,int> reward = BellariaUtils.VehicleDisturb_reward(vehicle.Level);
			
			// Every upgrade level i, of each of the four kinds, refunds 80% of
			// GetPriceForLevel(i), truncated. Two speed upgrades priced 100 and 250 credits add 80
			// + 200 = 280 credits. Each price's currency must already be a key in the reward
			// dictionary.
			for(int i = 0;i< vehicle.TopSpeedUpgrades;i++){
				KeyValuePair<Enums.CreditType,float> pair = vehicle.GetPriceForLevel(i);
				reward[pair.Key]+=(int)(pair.Value*0.8f);
			}
			
			for(int i = 0;i< vehicle.SpinUpgrades;i++){
				KeyValuePair<Enums.CreditType,float> pair = vehicle.GetPriceForLevel(i);
				reward[pair.Key]+=(int)(pair.Value*0.8f);
			}
			
			for(int i = 0;i< vehicle.SuspensionUpgrades;i++){
				KeyValuePair<Enums.CreditType,float> pair = vehicle.GetPriceForLevel(i);
				reward[pair.Key]+=(int)(pair.Value*0.8f);
			}
			
			for(int i = 0;i< vehicle.TireUpgrades;i++){
				KeyValuePair<Enums.CreditType,float> pair = vehicle.GetPriceForLevel(i);
				reward[pair.Key]+=(int)(pair.Value*0.8f);
			}
			
			// Both currencies must be keys in the reward dictionary, or the indexer throws.
			int gems = reward[Enums.CreditType.PremiumCredits];
			int coins = reward[Enums.CreditType.Credits];
			
			confirm_Action = delegate {
				Confirm_Disturb(disturbItem.Parameter,coins,gems);
			};
			UIManagerMenu.instance.ShowConfirmDialog(vehicle,gems,coins);
		}else{
			ComposePanel.instance.showDisturbVehicles();
		}
	}
	
	private void Confirm_Disturb(int vehicle_index,int creditprice,int premiumprice){
		FreakData.Vehicle vehicle = PlayerProgression.Vehicles[vehicle_index];
		// Adds the vehicle's level byte to the constant base. The vehicle is removed and the coins
		// added only after the gems are granted.
		int extra = 8192+(byte)vehicle.Level;
		GameInfo.CurrentIapHandler.AddGem(premiumprice,extra,delegate{
			PlayerProgression.Vehicles.RemoveAt(vehicle_index);
			BellariaUtils.AddCredits(creditprice);
			ComposePanel.instance.showDisturbVehicles();
			UIManagerMenu.instance.HideConfirmDialog();
		});
	}
	
	public void DoConfirmClicked(){
		// Runs the stored action once, then clears it, so a second confirm only hides the dialog.
		if(confirm_Action!=null){
			confirm_Action();
			confirm_Action = null;
		}else{
			UIManagerMenu.instance.HideConfirmDialog();
		}
	}
	
	public void OnShowComposePanelClicked()
	{
		UIManagerMenu.instance.ShowComposePanel();
	}
	
	private void outOfCoins(int price){
		// Gem price of the shortfall: one gem per 1000 missing coins, truncated, with a minimum of
		// 10. Price 30000 with 5000 credits gives 25000 missing and 25 gems. A 3000-coin shortfall
		// gives 3, raised to 10.
		int coinsMissing = price - PlayerProgression.Credits;
		int gemsNeeded = (int)(coinsMissing*0.001f);
		if(gemsNeeded < 10){
			gemsNeeded = 10;
		}
		UIManagerMenu.instance.ShowOutOfCoinsDialog(coinsMissing,gemsNeeded,price);
	}
	
	public void OnMainMenuLotteryButtonClicked(){
		UIManagerMenu.instance.ShowLotteryPanel(canLottery_Coins());
	}
	
	public bool canLottery_Coins(){
		// After the refresh time passes, the daily spin count resets and the next refresh is set
		// to local midnight at the start of tomorrow.
		if(DateTime.Now > PlayerProgression.NextRefreshSpinWheelTime){
			PlayerProgression.SpinCount = 0;
			DateTime dt = DateTime.Now.AddDays(1);
			PlayerProgression.NextRefreshSpinWheelTime = new DateTime(dt.Year,dt.Month,dt.Day);
		}
		
		// Allows up to 10 coin spins per refresh period. The check is repeated right before
		// paying.
		return PlayerProgression.SpinCount < 10;
	}
	
	public void OnLotteryClicked_COIN(){
		if(!canLottery_Coins()){
			UIManagerMenu.instance.ShowFailedDialog(false);
			return;
		}
		
		// A coin spin costs 10000 credits. Running short opens the out-of-coins dialog for the
		// shortfall.
		int price = 10000;
		Shop.PurchaseItem(Enums.CreditType.Credits,price,"Lottery_COIN",getVehiclePart_coin,delegate(int errorcode){
			PlayClickSound();
			if(errorcode == 4){//not enough coins
				outOfCoins(price);
			}
		});
	}
	
	private void getVehiclePart_coin(){
		VehiclePart vehiclePart = BellariaUtils.random_VehiclePart_COINS();
		// The new part goes to the front of the inventory. The spin count rises before saving, so
		// the panel's refreshed state includes this spin.
		PlayerProgression.VehicleParts.Insert(0,vehiclePart);
		UIManagerMenu.instance.UpdateStats();
		PlayerProgression.SpinCount ++;
		BellariaUtils.SavePlayerData();
		UIManagerMenu.instance.UpdateStats();
		UIManagerMenu.instance.ShowLotteryReward(vehiclePart);
		UIManagerMenu.instance.RefreshLotteryPanel(canLottery_Coins());
	}
	
	public void OnLotteryClicked_GEM(){
		// A single gem draw costs 35 premium credits, and ten cost 300. Gem failures open the
		// shop, which returns to the lottery dialog.
		Shop.PurchaseItem(Enums.CreditType.PremiumCredits,35, "lottery_once", getVehiclePart_GEM,delegate(int errorcode){
			if(errorcode == 1){
				UIManagerMenu.instance.ShowShop(Enums.Window.LotteryDialog);
			}
		});
	}
	
	private void getVehiclePart_GEM(){
		VehiclePart vehiclePart = BellariaUtils.random_VehiclePart_weight();
		PlayerProgression.VehicleParts.Insert(0,vehiclePart);
		UIManagerMenu.instance.UpdateStats();
		UIManagerMenu.instance.ShowLotteryReward(vehiclePart);
		BellariaUtils.SavePlayerData();
	}
	
	public void OnLotteryClicked_GEM_10(){
		Shop.PurchaseItem(Enums.CreditType.PremiumCredits,300,"lottery_10th",getVehicleParts_GEM_10
		,delegate(int errorcode){
			if(errorcode == 1){
				UIManagerMenu.instance.ShowShop(Enums.Window.LotteryDialog);
			}
		});
	}
	
	private void getVehicleParts_GEM_10(){
		
		List<VehiclePart> vehiclePartList = new List<VehiclePart>();
		// Ten weighted draws are adjusted so the batch holds one or two Level_S parts.
		for(int i = 0;i < 10;i++){
			vehiclePartList.Add(BellariaUtils.random_VehiclePart_weight());
		}
		
		List<VehiclePart> list = vehiclePartList.FindAll(x => x.partLevel == Enums.VehicleLevel.Level_S);
		
		// With no Level_S drawn, one random slot (0–9) is replaced by a Level_S part of a random
		// kind (0–3).
		if(list.Count == 0){
			int part = UnityEngine.Random.Range(0,4);
			VehiclePart vehiclePart = new VehiclePart(Enums.VehicleLevel.Level_S,(Enums.VehiclePart)(byte)part);
			vehiclePartList[UnityEngine.Random.Range(0,10)] = vehiclePart;
		}else{
			
			// With more than two, the first Level_S is replaced by a part built from level 1–3 and
			// kind 0–3. The count is taken again, so the loop also covers a replacement that is
			// itself Level_S.
			while(list.Count > 2){
				int index = vehiclePartList.FindIndex(x => x.partLevel == Enums.VehicleLevel.Level_S);
				vehiclePartList[index] = new VehiclePart(UnityEngine.Random.Range(1,4),UnityEngine.Random.Range(0,4));
				
				list = vehiclePartList.FindAll(x => x.partLevel == Enums.VehicleLevel.Level_S);
				
			}
		
		}


		// The whole batch is inserted at the front of the inventory in draw order, then shown and
		// saved.
		PlayerProgression.VehicleParts.InsertRange(0,vehiclePartList);
		UIManagerMenu.instance.UpdateStats();
		UIManagerMenu.instance.ShowLotteryRewards(vehiclePartList);
		BellariaUtils.SavePlayerData();
	}
	#endregion
}
