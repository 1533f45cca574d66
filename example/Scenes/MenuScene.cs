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
			curtain.OptionPanel.tag = "curtain_option_panel";
			MenuSceneButton(curtain.OptionPanel, "Close Button", "close_button");
			MenuSceneButton(curtain.OptionPanel, "Options Container/SFX Button", "sfx_button");
			MenuSceneButton(curtain.OptionPanel, "Options Container/Music Button", "music_button");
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
		// The main menu's character holder: a character per ID, in ID order.
		foreach (Enums.Character id in System.Enum.GetValues(typeof(Enums.Character)))
		{
			ui.MainMenuPanel.transform.FindChild("Character Holder/" + id).gameObject.SetActive(false);
		}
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
		MenuSceneWindowContent(ui);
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

		// The prefabs the menu instantiates from Resources: each tutorial holds its manager and a step per
		// ChangeState along its walkthrough. Character: open the panel, level up, buy, close. Compose: compose.
		// Achievement: stats, claim. Shop: garage, the car, the free upgrade, the consumables tab,
		// three consumables, the slider (its hint finger on that step), two more consumables.
		MenuSceneTutorialSteps(((GameObject)Resources.Load("Tutorial/CharacterTutorial")).GetComponent<TutorialCharacterManager>(), 4);
		MenuSceneTutorialSteps(((GameObject)Resources.Load("Tutorial/ComposeTutorial")).GetComponent<TutorialComposeManager>(), 1);
		MenuSceneTutorialSteps(((GameObject)Resources.Load("Tutorial/AchievementTutorial")).GetComponent<TutorialAchievementManager>(), 2);
		TutorialShopManager shop = ((GameObject)Resources.Load("Tutorial/ShopTutorial")).GetComponent<TutorialShopManager>();
		shop.sliderFinger.parent = MenuSceneTutorialSteps(shop, 10)[shop.sliderIndex];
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
	/// The buttons and entries the menu's windows hold where the scripts look for them: each window's
	/// close button (the window is told by its tag), the option, sign-in and share, fuel and gift-pack buttons,
	/// the character info buttons, the tuning tabs with an item per upgrade and per consumable, the
	/// compose slots, the cell and entry templates the lists copy (kept inactive, each copy is turned on),
	/// the level and endless previews, a map endless button per episode and the event pages.
	/// </summary>
	static void MenuSceneWindowContent(UIManagerMenu ui)
	{
		foreach ((GameObject window, string tag) in new (GameObject, string)[] {
			(ui.OptionsPanel, "options_window"), (ui.ShopPanel, "shop_window"), (ui.LevelPanel, "checkpoint_window"),
			(ui.EndlessPanel, "endless_window"), (ui.BossPanel, "boss_window"), (ui.StatsPanel, "stats_window"),
			(ui.FuelPanel, "fuel_window"), (ui.OutOfCoinsDialog, "out_of_coins_window"), (ui.BuyGemsDialog, "buy_more_gems_dialog"),
			(ui.ExitConfirmationDialog, "exit_confirmation_dialog"), (ui.EventPanel, "event_panel"),
			(ui.CharacterPanel, "character_panel"), (ui.SigninPanel, "sign_in_panel"), (ui.RewardDialog, "reward_panel"),
			(ui.NoticeDialog, "notice_dialog"), (ui.ResultDialog, "compose_result_dialog"), (ui.ConfirmDialog, "buy_window"),
			(ui.composePanel.gameObject, "composePanel"), (ui.GiftPackDialog, "giftPackPanel"), (ui.LotteryDialog, "lottery_dialog"),
			(ui.LotteryRewardsDialog, "lottery_reward_dialog"), (ui.PurchaseFailedDialog, "Untagged") })
		{
			window.tag = tag;
			MenuSceneButton(window, "Close Button", "close_button");
		}
		MenuSceneButton(ui.OptionsPanel, "Options Container/SFX Button", "sfx_button");
		MenuSceneButton(ui.OptionsPanel, "Options Container/Music Button", "music_button");
		MenuSceneButton(ui.ExitConfirmationDialog, "Exit Button", "exit_button");
		MenuSceneButton(ui.BuyGemsDialog, "Buy Gems Button", "shop_button");
		MenuSceneButton(ui.SigninPanel, "Reward Board/Sign in Button", "sign_in_button");
		MenuSceneButton(ui.SigninPanel, "Friend Share Button", "friend_share_button");
		MenuSceneButton(ui.SigninPanel, "WeiXin Share Button", "weixin_share_button");
		// The fuel window's buttons are named by the type of the item they buy.
		MenuSceneButton(ui.FuelPanel, "fullfuel", "unlimited_fuel_button");
		MenuSceneButton(ui.FuelPanel, "1fullfuel", "oneyuan_fullfuel_button");
		MenuSceneButton(ui.FuelPanel, "watch_ad", "watch_ad_button");
		// Each pack of the gift-pack dialog is its buy button; the dialog shows one at a time.
		for (int i = 0; i < 6; i++)
		{
			GameObject pack = MenuSceneButton(ui.GiftPackDialog, "packages/giftpack_" + i, "gift_Pack");
			pack.GetComponent<Button>().Parameter = i;
			pack.SetActive(false);
		}

		// The character info: the price texts sit on their upgrade buttons, which the scroll shows or hides.
		CharacterScroll characters = ui.CharacterPanel.GetComponent<CharacterScroll>();
		characters.UpgradeCreditPriceText = MenuSceneButton(ui.CharacterPanel, "Character Info/Upgrade Credit Button",
			"upgrade_character_Credit").transform.FindChild("Price Text").GetComponent<TextMesh>();
		characters.UpgradePremiumCreditPriceText = MenuSceneButton(ui.CharacterPanel, "Character Info/Upgrade Gem Button",
			"upgrade_character_PremiumCredits").transform.FindChild("Price Text").GetComponent<TextMesh>();
		MenuSceneButton(ui.CharacterPanel, "Character Info/Choose Button", "select_character");

		// The garage's car entry, copied once per vehicle.
		GameObject carEntry = ui.GaragePanel.GetComponent<CarScroll>().carEntry;
		carEntry.tag = "car_button";
		carEntry.GetComponent<CarItem>();
		carEntry.SetActive(false);

		// The top bar's shop button, and the sparkles and car settings of the tuning window, found by name.
		MenuSceneButton(ui.TopBar, "Shop Button", "shop_button");
		ui.TuningPanel.transform.FindChild("Sparkles").GetComponent<ParticleSystem>();
		ui.TuningPanel.transform.FindChild("show_car_settings").GetComponent<ShowCarSetting>();

		// Tuning: tab 1 holds an item per upgrade, tab 3 a list with an item per consumable, sold for gems.
		ui.TuningTabContainer.transform.parent = ui.TuningPanel.transform;
		MenuSceneButton(ui.TuningTabContainer, "Tab 1", "car_tab");
		MenuSceneButton(ui.TuningTabContainer, "Tab 3", "freak_tab");
		foreach (Enums.CarUpgrade upgrade in System.Enum.GetValues(typeof(Enums.CarUpgrade)))
		{
			MenuSceneButton(ui.TuningTabContainer, "Tab 1 Content/" + upgrade + " Upgrade", "upgrade_button")
				.GetComponent<UpgradeItem>().UpgradeType = upgrade;
		}
		VerticalScroll freakList = ui.TuningTabContainer.transform.FindChild("Tab 3 Content").GetComponent<VerticalScroll>();
		freakList.ScrollCameraSize = 5;
		foreach (Enums.FreakItem item in new[] { Enums.FreakItem.Boost, Enums.FreakItem.Helmet, Enums.FreakItem.Magnet,
			Enums.FreakItem.Spring, Enums.FreakItem.ballon, Enums.FreakItem.ExtraTime })
		{
			GameObject entry = MenuSceneButton(freakList.Target.gameObject, item + " Item", "freakstuff_button");
			FreakShopItem shopItem = item == Enums.FreakItem.Boost ? entry.GetComponent<BoostItem>() : entry.GetComponent<FreakShopItem>();
			shopItem.FreakItemCode = item;
			shopItem.CreditType = Enums.CreditType.PremiumCredits;
		}

		// Compose: a slot per part code, whose tap lists the owned parts of that code as cells; each tab
		// holds its list.
		ui.composePanel.PartsScroll.transform.parent = ui.composePanel.ComposeContent.transform;
		ui.composePanel.DisturbScroll.transform.parent = ui.composePanel.DisturbContent.transform;
		for (int i = 0; i < 4; i++)
		{
			MenuSceneButton(ui.composePanel.ComposeContent, "Slots/" + (Enums.VehiclePart)i, "tuning_Part_button")
				.GetComponent<Button>().Parameter = i;
		}
		GameObject partCell = ui.composePanel.PartsScroll.vehiclePartCellEntry;
		partCell.tag = "tuning_vehiclePart_button";
		partCell.GetComponent<Button>();
		partCell.GetComponent<VehiclePartItem>();
		partCell.SetActive(false);
		GameObject disturbEntry = ui.composePanel.DisturbEntry;
		disturbEntry.tag = "tuning_disturb_button";
		disturbEntry.GetComponent<DisturbItem>();
		disturbEntry.SetActive(false);

		// Stats: the achievement row template, and the achievement icon's pulse the rows turn off.
		StatsDialog stats = ui.StatsPanel.GetComponent<StatsDialog>();
		stats.AchievementsContainer = ui.StatsPanel.transform.FindChild("Achievements Container").gameObject;
		stats.StatsContainer = ui.StatsPanel.transform.FindChild("Stats Container").gameObject;
		stats.StatsContainer.GetComponent<StatsContainer>();
		stats.achievementItemPrototype.ReclaimButton.tag = "reclaim_button";
		stats.achievementItemPrototype.gameObject.SetActive(false);
		ui.MainMenuPanel.transform.FindChild("Top Left Container/Achievement Icon").GetComponent<LevelNotification>();

		// Map: the previews with their play buttons, and an endless button per episode.
		ui.LevelPanel.GetComponent<LevelDialog>();
		MenuSceneButton(ui.LevelPanel, "Play Button", "play_checkpoint_button");
		MenuSceneButton(ui.BossPanel, "Play Button", "play_checkpoint_button");
		MenuSceneButton(ui.EndlessPanel, "Play Button", "play_endless_button");
		for (int e = 1; e <= (int)Enums.Episode.Escobar; e++)
		{
			GameObject endless = ui.EpisodePanel.transform.FindChild("Map Holder/Episode " + e + "/Endless Button").gameObject;
			endless.tag = "endless_button";
			endless.GetComponent<EndlessButton>().Episode = (Enums.Episode)e;
		}

		// Events: a page per event, named like its gift pack, which is the event's claim button.
		event_tabs_scroll eventTabs = ui.EventPanel.GetComponent<event_tabs_scroll>();
		eventTabs.nextButton.tag = "next_event_tab_button";
		eventTabs.nextButton.GetComponent<Button>();
		eventTabs.PreviousButton.tag = "previous_event_tab_button";
		eventTabs.PreviousButton.GetComponent<Button>();
		MenuSceneButton(ui.EventPanel, "Contents/event_level", "event_content").GetComponent<EventItem>().eventType = Enums.Event.LevelComplete;
		MenuSceneButton(ui.EventPanel, "Contents/event_3star", "event_content").GetComponent<EventItem>().eventType = Enums.Event.LevelThreeStar;
	}

	/// <summary>
	/// The button at that path under a window (made there if the window holds nothing there yet), tagged.
	/// </summary>
	static GameObject MenuSceneButton(GameObject window, string path, string tag)
	{
		GameObject button = window.transform.FindChild(path).gameObject;
		button.tag = tag;
		button.GetComponent<Button>();
		return button;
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

	static Transform[] MenuSceneTutorialSteps(Component tutorial, int count)
	{
		Transform[] steps = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			steps[i] = tutorial.transform.FindChild("Step " + (i + 1));
		}
		return steps;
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
