using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// GameScene, the race: the game's managers, the HUD with its pedals and stars, the radar, the cameras,
	/// the track generator and the player's car with its wheels and driver; the tutorial manager on
	/// the prologue and the boss car in a boss battle. The gas and brake pedals are the objects
	/// named "Gas" and "Break".
	/// </summary>
	public static void GameScene()
	{
		Player.Place("GameEvents", typeof(GameEvents));
		Player.Place("Game Manager", typeof(GameManager));
		Player.Place("Game Sound Manager", typeof(GameSoundManager));
		// The GUI camera draws the UI layer (5), the main camera the rest.
		Player.Place("GUI Camera", typeof(Camera)).GetComponent<Camera>().cullingMask = 1 << 5;
		GameObject mainCamera = Player.Place("Main Camera", typeof(Camera), typeof(SmoothCamera2D));
		mainCamera.GetComponent<Camera>().cullingMask = ~(1 << 5);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(RalvarexGenerator.START_POSITION, 0, -10);
		Player.Place("Terrain Generator", typeof(RalvarexGenerator));

		GameScenePlayerCar();

		UIManagerGame ui = Player.Place("UI Manager", typeof(UIManagerGame)).GetComponent<UIManagerGame>();
		// The pedals sit in the bottom bar, which the tutorial hides and the finish takes away.
		GameObject gas = GameSceneButton(ui.BottomBar, "Gas", "Untagged");
		gas.GetComponent<CircleCollider2D>();
		GameObject brake = GameSceneButton(ui.BottomBar, "Break", "Untagged");
		brake.GetComponent<CircleCollider2D>();
		GameSceneButton(ui.TopBar, "Pause Button", "ingame_pause");
		// The pause window is the options window: its close button resumes too.
		ui.PausePanel.tag = "options_window";
		GameSceneButton(ui.PausePanel, "Resume Button", "ingame_resume");
		GameSceneButton(ui.PausePanel, "Close Button", "close_button");
		GameSceneButton(ui.PausePanel, "Restart Button", "retry_button");
		GameSceneButton(ui.PausePanel, "Exit Button", "exit_button");
		GameSceneButton(ui.PausePanel, "SFX Button", "sfx_button");
		GameSceneButton(ui.PausePanel, "Music Button", "music_button");
		GameSceneButton(ui.GameOverNotification, "Restart Button", "retry_button");
		GameSceneButton(ui.GameOverNotification, "Exit Button", "exit_button");
		GameSceneButton(ui.VictoryPanel, "Next Button", "next_button");
		GameSceneButton(ui.VictoryPanel, "Restart Button", "retry_button");
		GameSceneButton(ui.VictoryPanel, "Exit Button", "exit_button");
		GameSceneButton(ui.OutOfFuelPanel, "Exit Button", "exit_button");
		// The objective stars of the HUD are the Stars script the UI Manager holds (ui.StarsScript).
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
			tutorial.GUICamera = GameObject.Find("GUI Camera").GetComponent<Camera>();
			tutorial.GasPedal = gas.transform;
			tutorial.BrakePedal = brake.transform;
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
	/// The radar maps the track on x from -2 to 2: the player and the torch start at the left, the
	/// finish flag is at the right; the torch, boss, record flag and trip meter show when needed.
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
	}

	/// <summary>
	/// The boss car, beside the player at the start, with the wheels that tell its driver when
	/// they are on the ground.
	/// </summary>
	static void GameSceneBossCar()
	{
		GameObject boss = new GameObject("Boss Car");
		boss.transform.position = new Vector3(RalvarexGenerator.START_POSITION, Car.RIDE_HEIGHT, 1);
		boss.AddComponent<Rigidbody2D>();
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

	static GameObject GameSceneChild(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
}
