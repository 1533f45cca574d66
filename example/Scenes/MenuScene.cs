using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// MenuScene: the start screen behind the curtain, the main menu, the map and the menu's windows.
	/// UIManagerMenu reaches the windows through its fields; the script of a window sits on it, where
	/// the menu scripts look for it, and every window starts closed. The curtain and God (with the
	/// FontManager) are kept across scene loads, so they are placed on the first visit only.
	/// </summary>
	public static void MenuScene()
	{
		if (Object.FindObjectOfType<CurtainPanel>() == null)
		{
			CurtainPanel curtain = Player.Place("Curtain Panel", typeof(CurtainPanel)).GetComponent<CurtainPanel>();
			curtain.PlayButton.tag = "play_button";
			curtain.PlayButton.GetComponent<Button>();
			curtain.OptionPanel.SetActive(false);
			curtain.ChangeTimePanel.SetActive(false);
		}
		if (Object.FindObjectOfType<God>() == null)
		{
			Player.Place("God", typeof(God), typeof(FontManager));
		}
		// UIManagerMenu first: its Start loads the player's data, which the others' Start reads.
		UIManagerMenu ui = Player.Place("UI Manager", typeof(UIManagerMenu)).GetComponent<UIManagerMenu>();
		Player.Place("Events", typeof(MenuEvents));
		Player.Place("Stats Counter", typeof(StatsCounter_Menu));
		Player.Place("Sound Manager", typeof(MenuSoundManager));
		Player.Place("LorviRa Init", typeof(LorviRaInit));
		Player.Place("Cloud Handle", typeof(CloudHandle));
		Player.Place("Car Deliverer", typeof(CarDeliverer));

		ui.NextButton.tag = "next_button";
		ui.NextButton.GetComponent<Button>();
		ui.PreviousButton.tag = "previous_button";
		ui.PreviousButton.GetComponent<Button>();
		// The main menu's car button opens the garage: a button with no CarItem.
		GameObject carButton = new GameObject("Car Button");
		carButton.tag = "car_button";
		carButton.AddComponent<SpriteRenderer>();
		carButton.AddComponent<Button>();
		carButton.transform.parent = ui.MainMenuPanel.transform;
		// The map: an object per episode, its number in its name, with a button per checkpoint.
		for (int e = 1; e <= (int)Enums.Episode.Escobar; e++)
		{
			Transform episode = ui.EpisodePanel.transform.FindChild("Map Holder/Episode " + e);
			for (int c = 1; c <= BellariaUtils.CreateEpisode((Enums.Episode)e).Checkpoints.Count; c++)
			{
				GameObject checkpoint = Player.Place("Episode " + e + " Checkpoint " + c, typeof(Button));
				checkpoint.tag = "checkpoint_button";
				checkpoint.GetComponent<Button>().Parameter = c;
				checkpoint.transform.parent = episode;
			}
		}
		ui.ExtraIcons = MenuSceneSprites("Extra Icon", 9);
		ui.LevelIcons = MenuSceneSprites("Level Icon", 5);
		ui.packageTitles = MenuSceneSprites("Package Title", 7);

		// GetComponent on a placeholder puts the script there, with its inspector fields filled.
		ui.GaragePanel.GetComponent<CarScroll>();
		CharacterScroll characters = ui.CharacterPanel.GetComponent<CharacterScroll>();
		characters.CharacterIcons.AddRange(MenuSceneSprites("Character Icon", 3));
		MenuSceneScrollEntries(characters.ScrollContainer, "Untagged", "Character 1", "Character 2", "Character 3");
		ui.TuningPanel.GetComponent<TuningPanel>();
		MenuSceneScrollEntries(ui.ShopPanel.GetComponent<CreditScroll>().ScrollContainer, "premium_credits_button", "Gem Pack");
		ui.EventPanel.GetComponent<event_Panel>();
		MenuSceneScrollEntries(ui.EventPanel.GetComponent<event_tabs_scroll>().ScrollContainer, "event_tab",
			"event_level", "event_3star");
		ui.StatsPanel.GetComponent<StatsDialog>();
		ui.FuelPanel.GetComponent<FuelDialog>();
		SigninPanel signin = ui.SigninPanel.GetComponent<SigninPanel>();
		signin.rewardObjects = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			signin.rewardObjects[i] = ui.SigninPanel.transform.FindChild("Reward Board/Day " + (i + 1)).gameObject;
		}
		ui.RewardDialog.GetComponent<RewardDialog>();
		ui.OutOfCoinsDialog.GetComponent<GemDialog>();
		ui.OutOfCoinsDialog.transform.FindChild("Use Gems Button").tag = "use_gems_button";
		ui.LoadingMask.GetComponent<MenuLoadingMask>();
		ui.composePanel.PartsScroll.gameObject.SetActive(false);
		foreach (GameObject window in new GameObject[] {
			ui.EpisodePanel, ui.GaragePanel, ui.CharacterPanel, ui.TuningPanel, ui.OptionsPanel, ui.ShopPanel,
			ui.MainMenuPanel, ui.EventPanel, ui.OutOfOrderMask, ui.LevelPanel, ui.BossPanel, ui.EndlessPanel,
			ui.StatsPanel, ui.FuelPanel, ui.SigninPanel, ui.RewardDialog, ui.DailyChallengeDropDown,
			ui.NotificationDialog, ui.OutOfCoinsDialog, ui.BuyGemsDialog, ui.ExitConfirmationDialog, ui.Fader,
			ui.LoadingMask, ui.PurchaseFailedDialog, ui.NoticeDialog, ui.ConfirmDialog, ui.ResultDialog,
			ui.GiftPackDialog, ui.LotteryDialog, ui.LotteryRewardsDialog, ui.notificationBox.gameObject,
			ui.composePanel.gameObject })
		{
			window.SetActive(false);
		}

		// The prefabs the menu instantiates from Resources: each tutorial holds its manager.
		((GameObject)Resources.Load("Tutorial/CharacterTutorial")).GetComponent<TutorialCharacterManager>();
		((GameObject)Resources.Load("Tutorial/ComposeTutorial")).GetComponent<TutorialComposeManager>();
		((GameObject)Resources.Load("Tutorial/AchievementTutorial")).GetComponent<TutorialAchievementManager>();
		((GameObject)Resources.Load("Tutorial/ShopTutorial")).GetComponent<TutorialShopManager>();
		// Each menu car (Resources vehicle.MenuPath) holds UpgradeGraphics, with a sprite for every
		// graphic level (up to Level_S + 2).
		foreach (System.Type type in typeof(FreakData.Vehicle).Assembly.GetTypes())
		{
			if (type.IsSubclassOf(typeof(FreakData.Vehicle)) && !type.IsAbstract)
			{
				string path = ((FreakData.Vehicle)System.Activator.CreateInstance(type)).MenuPath;
				UpgradeGraphics car = ((GameObject)Resources.Load(path)).GetComponent<UpgradeGraphics>();
				car.MotorSprites = car.BodySprites = car.SuspensionSprites = car.TireSprites = MenuSceneSprites("Part", 7);
			}
		}
	}

	/// <summary>
	/// The entries of a horizontal scroll, 5 apart, each a button with its snap point (named like the
	/// entry) as its first child.
	/// </summary>
	static void MenuSceneScrollEntries(GameObject container, string tag, params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			GameObject entry = Player.Place(names[i], typeof(Button));
			entry.tag = tag;
			entry.transform.parent = container.transform;
			entry.transform.localPosition = new Vector3(5 * i, 0, 0);
			GameObject snapPoint = new GameObject(names[i]);
			snapPoint.tag = "snap_point";
			snapPoint.transform.parent = entry.transform;
			snapPoint.transform.localPosition = Vector3.zero;
		}
	}

	static Sprite[] MenuSceneSprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			sprites[i] = new Sprite { name = name + " " + i };
		}
		return sprites;
	}
}
