using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// GameScene, the race: the game's managers, the HUD with its pedals and stars, the radar, the cameras,
	/// the track generator with the objects on the track and the player's car with its wheels and driver;
	/// the tutorial manager and its triggers on the prologue and the boss car in a boss battle. The gas
	/// and brake pedals are the objects named "Gas" and "Break", the boost and spring buttons "Boost" and
	/// "Spring".
	/// </summary>
	public static void GameScene()
	{
		Player.Place("GameEvents", typeof(GameEvents));
		Player.Place("Game Manager", typeof(GameManager));
		Player.Place("Game Sound Manager", typeof(GameSoundManager));
		// The GUI camera draws the UI layer (5), the main camera the rest. The HUD lies away from the
		// track, where the GUI camera looks.
		GameObject guiCamera = Player.Place("GUI Camera", typeof(Camera));
		guiCamera.GetComponent<Camera>().cullingMask = 1 << 5;
		guiCamera.transform.position = new Vector3(0, GameSceneHudHeight, -10);
		GameObject mainCamera = Player.Place("Main Camera", typeof(Camera), typeof(SmoothCamera2D));
		mainCamera.GetComponent<Camera>().cullingMask = ~(1 << 5);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(RalvarexGenerator.START_POSITION, 0, -10);
		Player.Place("Terrain Generator", typeof(RalvarexGenerator));
		// The token stack the prologue hides.
		Player.Place("Reusable Token Stack");

		GameScenePlayerCar();

		UIManagerGame ui = Player.Place("UI Manager", typeof(UIManagerGame)).GetComponent<UIManagerGame>();
		ui.transform.position = new Vector3(0, GameSceneHudHeight, 0);
		// The pedals and the boost and spring buttons sit in the bottom bar, which the tutorial hides
		// and the finish takes away.
		GameObject gas = GameSceneButton(ui.BottomBar, "Gas", "Untagged");
		gas.GetComponent<CircleCollider2D>();
		gas.transform.localPosition = new Vector3(6, -4, 0);
		GameObject brake = GameSceneButton(ui.BottomBar, "Break", "Untagged");
		brake.GetComponent<CircleCollider2D>();
		brake.transform.localPosition = new Vector3(-6, -4, 0);
		// A tap on the boost or spring button is taken by the car, so it does not let go of a pedal.
		GameSceneItemButton(ui.BoostButton, "Boost", ui.BottomBar, new Vector3(3, -4, 0));
		GameSceneItemButton(ui.SpringButton, "Spring", ui.BottomBar, new Vector3(-3, -4, 0));
		GameSceneButton(ui.TopBar, "Pause Button", "ingame_pause");
		// The pause window is the options window: its close button resumes too.
		ui.PausePanel.tag = "options_window";
		GameSceneButton(ui.PausePanel, "Resume Button", "ingame_resume");
		GameSceneButton(ui.PausePanel, "Close Button", "close_button");
		GameSceneButton(ui.PausePanel, "Restart Button", "retry_button");
		GameSceneButton(ui.PausePanel, "Exit Button", "exit_button");
		// The sound buttons cross out their sprite while the sound is off.
		GameSceneButton(ui.PausePanel, "SFX Button", "sfx_button").transform.FindChild("SFX Sprite/Disabled");
		GameSceneButton(ui.PausePanel, "Music Button", "music_button").transform.FindChild("Music Sprite/Disabled");
		GameSceneButton(ui.GameOverNotification, "Restart Button", "retry_button");
		GameSceneButton(ui.GameOverNotification, "Exit Button", "exit_button");
		// The victory window goes on to the next checkpoint; before the boss it offers the boss race.
		if (GameSceneBossIsNext())
		{
			GameSceneButton(ui.VictoryPanel, "Boss Button", "boss_button");
		}
		else
		{
			GameSceneButton(ui.VictoryPanel, "Next Button", "next_button");
		}
		GameSceneButton(ui.VictoryPanel, "Restart Button", "retry_button");
		GameSceneButton(ui.VictoryPanel, "Exit Button", "exit_button");
		// A three-star result shows the share buttons on the right.
		GameObject share = ui.VictoryPanel.transform.FindChild("Right Container/SharePanel").gameObject;
		GameSceneButton(share, "Friend Share Button", "friend_share_button");
		GameSceneButton(share, "WeiXin Share Button", "weixin_share_button");
		share.transform.parent.gameObject.SetActive(false);
		GameSceneButton(ui.OutOfFuelPanel, "Exit Button", "exit_button");
		ui.PurchaseFailedDialog.tag = "purchase_failed_window";
		GameSceneButton(ui.PurchaseFailedDialog, "Close Button", "close_button");
		// The objective stars of the HUD are the Stars script the UI Manager holds (ui.StarsScript), in the
		// top bar's left corner, with the icon an episode-5 boss race shows.
		ui.StarsScript.name = "Stars";
		ui.StarsScript.transform.parent = ui.TopBar.transform.FindChild("Left Corner");
		ui.StarsScript.transform.FindChild("Boss Special Delivery Icon").gameObject.SetActive(false);
		// One icon per character, indexed by its ID.
		ui.CharacterIcons = new Sprite[System.Enum.GetValues(typeof(Enums.Character)).Length];
		for (int i = 0; i < ui.CharacterIcons.Length; i++)
		{
			ui.CharacterIcons[i] = new Sprite { name = "Character Icon " + i };
		}
		// The three stars of the victory window light up one by one.
		for (int i = 0; i < 3; i++)
		{
			ui.StarContainer.transform.GetChild(i).gameObject.SetActive(false);
		}
		foreach (GameObject window in new GameObject[] {
			ui.PausePanel, ui.OutOfFuelPanel, ui.GameOverNotification, ui.VictoryPanel, ui.SampoNotification,
			ui.ShopPanel, ui.LoadingMask, ui.PurchaseFailedDialog, ui.NotificationBox.gameObject })
		{
			window.SetActive(false);
		}

		GameSceneRadar();

		if (GameInfo.Tutorial)
		{
			TutorialManager tutorial = Player.Place("Tutorial Manager", typeof(TutorialManager)).GetComponent<TutorialManager>();
			tutorial.GUICamera = guiCamera.GetComponent<Camera>();
			tutorial.GasPedal = gas.transform;
			tutorial.BrakePedal = brake.transform;
			tutorial.BoostPedal = ui.BoostButton.transform;
			tutorial.SpringPedal = ui.SpringButton.transform;
			GameSceneTutorialTriggers();
		}
		else
		{
			GameSceneTrackObjects();
		}
		if (GameInfo.BossBattle)
		{
			GameSceneBossCar();
		}
	}

	/// <summary>
	/// The player's car: the container the kill zones know, the car (tag "Player") with its body,
	/// two wheels on joints and the driver, resting on the start of the track.
	/// </summary>
	static void GameScenePlayerCar()
	{
		GameObject container = new GameObject("Car Container");
		container.tag = "Car Container";

		GameObject car = Player.Place("Car", typeof(Car), typeof(Rigidbody2D), typeof(CarInfo), typeof(StatsCounter));
		car.tag = "Player";
		car.transform.parent = container.transform;
		car.transform.position = new Vector3(RalvarexGenerator.START_POSITION, Car.RIDE_HEIGHT, 0);

		GameObject body = GameSceneChild("Body", car, new Vector3(0, 0, 0));
		body.tag = "Body";
		body.AddComponent<BoxCollider2D>().size = new Vector2(3.5f, 1f);

		GameSceneWheel("Rear Tire", "rear_tire", car, new Vector3(-1.4f, -0.5f, -0.33f));
		GameSceneWheel("Front Tire", "front_tire", car, new Vector3(1.4f, -0.5f, -0.33f));

		GameObject dude = GameSceneChild("Dude(Clone)", car, new Vector3(0, 0.8f, 0));
		dude.AddComponent<IngameCharacterController>();
		GameObject head = GameSceneChild("Dude Head", dude, new Vector3(0, 0.6f, 0));
		head.tag = "Head";
		head.AddComponent<Rigidbody2D>().isKinematic = true;
		head.AddComponent<CircleCollider2D>().radius = 0.4f;
		head.AddComponent<Head>();
		GameSceneChild("Dude Mouth", head, new Vector3(0.2f, -0.2f, 0));
	}

	static void GameSceneWheel(string name, string tag, GameObject car, Vector3 localPosition)
	{
		GameObject wheel = GameSceneChild(name, car, localPosition);
		wheel.tag = tag;
		wheel.AddComponent<CircleCollider2D>().radius = 0.5f;
		wheel.AddComponent<WheelJoint2D>().connectedBody = car.GetComponent<Rigidbody2D>();
		wheel.AddComponent<Tire>();
		wheel.AddComponent<SuspensionFix>();
		wheel.AddComponent<WheelLocationFix>();
	}

	/// <summary>
	/// Height of the HUD and the GUI camera above the track.
	/// </summary>
	const float GameSceneHudHeight = 100;

	/// <summary>
	/// The radar maps the track on x from -2 to 2: the player and the torch start at the left, the
	/// finish flag is at the right; the torch, boss, record flag and trip meter show when needed. The
	/// player icon turns red near the torch; the boss icon is the episode's boss.
	/// </summary>
	static void GameSceneRadar()
	{
		RadarScript radar = Player.Place("Radar", typeof(RadarScript)).GetComponent<RadarScript>();
		radar.PlayerIcon.transform.localPosition = new Vector3(-2f, 0, 0);
		radar.TorchIcon.transform.localPosition = new Vector3(-2f, 0, 0);
		radar.FinishIcon.transform.localPosition = new Vector3(2f, 0, 0);
		radar.TorchIcon.SetActive(false);
		radar.BossIcon.SetActive(false);
		radar.RecordIcon.SetActive(false);
		radar.TripMeter.gameObject.SetActive(false);

		// The icons are indexed by the character's ID; set before the icon is enabled.
		radar.PlayerIcon.SetActive(false);
		RadarPlayer player = radar.PlayerIcon.AddComponent<RadarPlayer>();
		player.TorchIcon = radar.TorchIcon;
		player.NormalPlayerIcon = radar.PlayerIcon.transform.FindChild("Normal Icon").gameObject;
		player.RedPlayerIcon = radar.PlayerIcon.transform.FindChild("Red Icon").gameObject;
		player.DeadPlayerIcon = radar.PlayerIcon.transform.FindChild("Dead Icon").gameObject;
		int characters = System.Enum.GetValues(typeof(Enums.Character)).Length;
		player.NormalSprites = GameSceneSprites("Normal Player Icon", characters);
		player.RedSprites = GameSceneSprites("Red Player Icon", characters);
		player.DeadSprites = GameSceneSprites("Dead Player Icon", characters);
		radar.PlayerIcon.SetActive(true);
		radar.BossIcon.GetComponent<BossIcons>().BossSprites = GameSceneSprites("Boss Icon", (int)Enums.Episode.NorvaVel);
	}

	/// <summary>
	/// The prologue's track holds a trigger for each step of the tutorial, in order along the way.
	/// </summary>
	static void GameSceneTutorialTriggers()
	{
		Enums.TutorialArrows[] steps = {
			Enums.TutorialArrows.ShowBrake, Enums.TutorialArrows.BrakeSpin, Enums.TutorialArrows.GasSpin,
			Enums.TutorialArrows.ShowBoost, Enums.TutorialArrows.CoinTrigger, Enums.TutorialArrows.ShowSpring };
		for (int i = 0; i < steps.Length; i++)
		{
			GameObject trigger = new GameObject("Tutorial Trigger " + steps[i]);
			trigger.transform.position = new Vector3(150 + 100 * i, 0, 0);
			trigger.AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
			trigger.AddComponent<TutorialTrigger>().Arrows = steps[i];
		}
	}

	/// <summary>
	/// On a level's track: a water pit that kills a car staying in it, and a bridge of boards that
	/// drop when a wheel hits them hard.
	/// </summary>
	static void GameSceneTrackObjects()
	{
		GameObject pit = new GameObject("Kill Zone");
		pit.transform.position = new Vector3(550, 0, 0);
		pit.AddComponent<BoxCollider2D>().size = new Vector2(10, 2);
		pit.AddComponent<KillSwitch>();

		for (int i = 1; i <= 3; i++)
		{
			GameObject board = new GameObject("Board " + i);
			board.tag = "board";
			board.transform.position = new Vector3(340 + 2 * i, 0, 0);
			board.AddComponent<Rigidbody2D>().isKinematic = true;
			board.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.3f);
			board.AddComponent<Board>();
			BoardBreaker breaker = board.AddComponent<BoardBreaker>();
			breaker.FrontTireTriggered = true;
			breaker.RearTireTriggered = true;
		}
	}

	/// <summary>
	/// The checkpoint after the current one is the episode's boss.
	/// </summary>
	static bool GameSceneBossIsNext()
	{
		if (GameInfo.CurrentEpisodeData == null || GameInfo.Tutorial || GameInfo.EndlessLevel)
		{
			return false;
		}
		System.Collections.Generic.List<CheckpointData> checkpoints = GameInfo.CurrentEpisodeData.Checkpoints;
		return GameInfo.CurrentCheckpoint < checkpoints.Count && checkpoints[GameInfo.CurrentCheckpoint].Boss;
	}

	static Sprite[] GameSceneSprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			sprites[i] = new Sprite { name = name + " " + i };
		}
		return sprites;
	}

	/// <summary>
	/// The boss car, beside the player at the start: its frame, and the wheels that tell its driver
	/// when they are on the ground (a ray down from a wheel meets the wheel, the frame and the track).
	/// </summary>
	static void GameSceneBossCar()
	{
		GameObject boss = new GameObject("Boss Car");
		boss.transform.position = new Vector3(RalvarexGenerator.START_POSITION, Car.RIDE_HEIGHT, 1);
		boss.AddComponent<Rigidbody2D>();
		boss.AddComponent<BoxCollider2D>().size = new Vector2(3.5f, 1f);
		boss.AddComponent<AiCar>();
		AiCarController driver = boss.AddComponent<AiCarController>();
		driver.frame = boss;
		FramePhysicsAdjustments physics = boss.AddComponent<FramePhysicsAdjustments>();
		physics.carController = driver;
		foreach (string wheelName in new string[] { "Front Wheel", "Rear Wheel" })
		{
			GameObject wheel = GameSceneChild(wheelName, boss, new Vector3(wheelName == "Front Wheel" ? 1.4f : -1.4f, -0.5f, 0));
			wheel.AddComponent<CircleCollider2D>().radius = 0.5f;
			wheel.AddComponent<WheelTouchingGround>().carController = driver;
		}
	}

	/// <summary>
	/// An in-game button under the parent; its tag picks the GameEvents handler.
	/// </summary>
	static GameObject GameSceneButton(GameObject parent, string name, string tag)
	{
		GameObject button = parent.transform.FindChild(name).gameObject;
		button.tag = tag;
		button.layer = 5;
		button.GetComponent<InGameButton>();
		return button;
	}

	static void GameSceneItemButton(GameObject button, string name, GameObject parent, Vector3 localPosition)
	{
		button.name = name;
		button.layer = 5;
		button.transform.parent = parent.transform;
		button.transform.localPosition = localPosition;
		button.GetComponent<BoxCollider2D>();
	}

	static GameObject GameSceneChild(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
}
