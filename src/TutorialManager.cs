/*
 * Runs the in-game driving tutorial as a small state machine held in tutorialState. Coroutines and
 * methods called by trigger objects slide a control into view, freeze or slow time, place a
 * pointing arrow and spawn a spotlight prefab, then set a nonzero state that waits for a tap.
 * Update raycasts touches through GUICamera against colliders named "Gas", "Break", "Boost" and
 * "Spring"; only the name matching the current state restores time, hides the helpers and resets
 * the state to 0. While the arrow is shown, Update also steps the collected AnimationStates by
 * real time, since time may be frozen. OnDisable writes the post-tutorial progression and item
 * settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class TutorialManager : MonoBehaviour
{
	static TutorialManager _instance;
	/// <summary>
	/// Found lazily with FindObjectOfType on first access and cached; it stays null if no
	/// TutorialManager exists in the scene.
	/// </summary>
	public static TutorialManager instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<TutorialManager>();
			return _instance;
		}
	}

	public Camera GUICamera;

	public Transform GasPedal, SpeedoMeter, BrakePedal, BoostPedal;

	public GameObject arrow;

	public GameObject spin;
	/// <summary>
	/// Chooses the sign of state.speed in Update: -1 is set by ShowBrakeSpin and 1 by ShowGasSpin,
	/// while the starting 0 takes the same branch as 1.
	/// </summary>
	private int spinDirection = 0;

	/// <summary>
	/// Unscaled time at which ShowGasSpin ran; Update measures the arrow's brake-to-gas move from
	/// it.
	/// </summary>
	private float arrowStartTime;

	/// <summary>
	/// Real time of the previous Update in which the arrow was active; the difference is how far
	/// the animation states are advanced.
	/// </summary>
	private float lastRealTime;

	private GameObject TutorialSpotlight;

	public Transform SpringPedal;

	/// <summary>
	/// AnimationStates stepped by hand in Update; each step that shows the arrow clears and refills
	/// it, with spin states first where a spin is shown.
	/// </summary>
	ArrayList states = new ArrayList ();

	public int BoostShots = 3, SpringShots = 3;

	/// <summary>
	/// State 0 means no tap is awaited; every assignment is logged.
	/// </summary>
	private int tutorialState
	{
		get {
			return STATE;
		}
		set {
			STATE = value;
			Debug.Log("SET_STATE:"+value);
		}
	}

	/// <summary>
	/// Hides the token stack, both bars and the stats counter, then schedules the gas pedal intro
	/// two seconds later through ShowGas.
	/// </summary>
	void Start()
	{
		GameObject.Find ("Reusable Token Stack").SetActive (false);

		UIManagerGame.instance.HideTopBar ();
		UIManagerGame.instance.HideBottomBar ();
		FindObjectOfType<StatsCounter>().enabled = false;

		Invoke ("ShowGas", 2f);

		arrow.SetActive(false);
		spin.SetActive (false);
		tutorialState = 0;
	}

	private int STATE = 0;//0探索完成状态，1推油门完成状态，2刹车完成状态，3刹车一半油门完成状态，4氮气完成状态，5弹簧指示

	void Update()
	{
		// Taps are only checked on the frame the press starts and only while a step is waiting.
		if(tutorialState != 0 && Input.GetMouseButtonDown (0))
		{
			Touch[] touches = Input.touches;
			if(touches.Length > 0)
			{
				for(int i=0; i<Input.touchCount; i++){
					// Touches in the Ended or Canceled phase are skipped.
					if(Input.GetTouch(i).phase != TouchPhase.Began && Input.GetTouch(i).phase != TouchPhase.Stationary &&  Input.GetTouch(i).phase !=TouchPhase.Moved)
						continue;
					// A raycast with a zero direction only tests the collider under the touch
					// point.
					RaycastHit2D hit = Physics2D.Raycast (GUICamera.ScreenToWorldPoint (touches[i].position), Vector2.zero);
					if (hit.collider != null)
					{
						// State 2 (brake during the spin): restores the faded gas pedal and drops
						// to half speed.
						if(hit.collider.name == "Break" && tutorialState == 2)
						{
							GasPedal.GetComponentInChildren<SpriteRenderer>().color = Color.white;
							HideSpin ();
							HalfTime ();
							HideArrow ();
							tutorialState = 0;
							DestorySpotlight();
						}
						if (hit.collider.name == "Gas")
						{
							if(tutorialState == 1)
							{
								Time.timeScale = 1;
								tutorialState = 0;
								HideArrow ();
								DestorySpotlight();
							}
							else if(tutorialState == 3)
							{
								BrakePedal.GetComponentInChildren<SpriteRenderer>().color = Color.white;
								HideSpin ();
								HideArrow ();
								NormalTime ();
								ReturnGravity ();
								tutorialState = 0;
								DestorySpotlight();
							}
						}
						if(hit.collider.name == "Boost" && tutorialState == 4)
						{
							NormalTime ();
							HideArrow ();
							tutorialState = 0;
							// Tapping boost in the tutorial fires the same event as a real boost
							// use.
							GameEvents.instance.UseBoost();
							DestorySpotlight();
						}
						if(hit.collider.name == "Spring" && tutorialState == 5)
						{
							Time.timeScale = 1;
							HideArrow ();
							tutorialState = 0;
							GameEvents.instance.UseSpring();
							DestorySpotlight();
						}
					}
				}
			}
		}

		//Move and rotate arrow from brake to gas
		if(tutorialState == 3)
		{
			// Doubled so the move lasts half a second: 0.25 s after ShowGasSpin gives 0.5, placing
			// the arrow halfway and rotated to 270 degrees. Once the value reaches 1 the arrow
			// keeps its last set pose.
			float arrowAnimationTime = (Time.unscaledTime - arrowStartTime) * 2;
			if(arrowAnimationTime < 1)
			{
				Vector2 arrowStartPosition = (Vector2)BrakePedal.position + new Vector2(2,2);
				Vector2 arrowEndPosition = (Vector2)GasPedal.position + new Vector2(-1.8f,2);
				
				Vector2 currentArrowPosition =  Vector2.Lerp(arrowStartPosition, arrowEndPosition, arrowAnimationTime);
				
				arrow.transform.position = currentArrowPosition;
				arrow.transform.localScale = new Vector3(1, 1, 1);
				float arrowRotation = Mathf.Lerp(225, 315, arrowAnimationTime);
				arrow.transform.eulerAngles = new Vector3(0, 0, arrowRotation);
			}
		}
		
		//arrow
		if(arrow.activeSelf)
		{
			// Each state is forced on at full weight and its time is advanced by real elapsed
			// time, so the arrow and spin keep animating when timeScale is 0; time past the clip
			// length wraps to 0.
			for(int i = 0; i < states.Count; i++)
			{
				AnimationState state = states[i] as AnimationState;
				
				state.weight = 1;
				state.enabled = true;
				if(spinDirection == -1)
				{
					state.speed = 1;
					state.time += Time.realtimeSinceStartup - lastRealTime;
					
					if(state.time > state.length)
					{
						state.time = 0;
					}
				}
				else
				{
					state.speed = -1;
					state.time += Time.realtimeSinceStartup - lastRealTime;
					
					if(state.time > state.length)
					{
						state.time = 0;
					}
				}
			}
			lastRealTime = Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// Deactivating first hides the spotlight at once, because Destroy only removes the object at
	/// the end of the frame.
	/// </summary>
	void DestorySpotlight()
	{
		if (TutorialSpotlight != null) {
			GameObject spotlight = TutorialSpotlight;
			spotlight.SetActive(false);
			Destroy(spotlight);
		}
	}

	void ShowGas()
	{
		StartCoroutine (SlideGasPedalCoroutine ());
	}

	void HideSpin()
	{
		spin.SetActive (false);
	}
	void HideArrow()
	{
		arrow.SetActive (false);
	}

	/// <summary>
	/// The collider stays off while the pedal rises so it can't be tapped early. The pedal drops
	/// 2.5 units and climbs 3 units per unscaled second, about 0.83 s, which still moves while time
	/// is frozen. After that it waits in state 1 with time stopped, the arrow pointing at the pedal
	/// and the "Tutorial Gas" spotlight on it.
	/// </summary>
	public IEnumerator SlideGasPedalCoroutine()
	{
		CircleCollider2D m_collider = GasPedal.GetComponent<CircleCollider2D>();

		m_collider.enabled = false;
		
		Vector3 gasPedalStartPosition = GasPedal.position;
		UIManagerGame.instance.ShowItem (GasPedal.gameObject);
		GasPedal.Translate (Vector3.down * 2.5f);

		while (GasPedal.position.y < gasPedalStartPosition.y) {
			GasPedal.Translate (Vector3.up * 3f * Time.unscaledDeltaTime);
			yield return new WaitForEndOfFrame();
		}

		tutorialState = 1;

		Time.timeScale = 0;

		Vector2 arrowPos = (Vector2)GasPedal.position + new Vector2(-1.8f,2);
		
		arrow.transform.position = arrowPos;
		arrow.transform.localScale = new Vector3(1,1,1);
		
		float arrowEulerZ = 315;
		
		arrow.transform.eulerAngles = new Vector3(0, 0, arrowEulerZ);

		arrow.SetActive(true);

		states.Clear ();

		foreach(AnimationState animState in arrow.transform.GetChild(0).animation)
		{
			states.Add (animState);
		}

		m_collider.enabled = true;

		TutorialSpotlight = Instantiate (Resources.Load ("Tutorial/Tutorial Gas")) as GameObject;

		TutorialSpotlight.transform.FindChild ("Spotlight").position = GasPedal.position;
		TutorialSpotlight.transform.FindChild ("TipText").position = GasPedal.position;
	}
	
	/// <summary>
	/// Only slides the brake in; no state or arrow is set here, since ShowBrakeSpin prompts the
	/// brake later.
	/// </summary>
	public IEnumerator SlideBrakePedalCoroutine()
	{
		Vector3 brakePedalStartPosition = BrakePedal.position;
		// Lowered gravity stays in force until a state 3 tap calls ReturnGravity.
		Physics2D.gravity = new Vector2(0,-3f);


		
		UIManagerGame.instance.ShowItem (BrakePedal.gameObject);

		BrakePedal.Translate (Vector3.down * 2.5f);
		
		while (BrakePedal.position.y < brakePedalStartPosition.y) {
			BrakePedal.Translate (Vector3.up * 3f * Time.unscaledDeltaTime);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Same slide as the gas pedal but in from the left. It then waits in state 4 with time stopped
	/// and a vertically flipped arrow up and right of the pedal.
	/// </summary>
	public IEnumerator SlideBoostPedalCoroutine()
	{
		Vector3 boostPedalStartPosition = BoostPedal.position;
	
		UIManagerGame.instance.ShowItem (BoostPedal.gameObject);
		BoostPedal.GetComponent<BoxCollider2D> ().enabled = false;
		BoostPedal.gameObject.SetActive (true);
		BoostPedal.Translate (Vector3.left * 2.5f);
		
		while (BoostPedal.position.x < boostPedalStartPosition.x) {
			BoostPedal.Translate (Vector3.right * 3f * Time.unscaledDeltaTime);
			yield return new WaitForEndOfFrame();
		}
	

		tutorialState = 4;

		Time.timeScale = 0;
		arrow.transform.position = (Vector2)BoostPedal.position + new Vector2(2.1f, 1.5f);
		Quaternion rotBrake = new Quaternion ();
		rotBrake.eulerAngles = new Vector3 (0, 0, 225);
		
		arrow.transform.rotation = rotBrake;
		
		arrow.transform.localScale = new Vector3(1f, -1f, 1f);
		arrow.SetActive(true);

		states.Clear ();
		
		foreach(AnimationState animState in arrow.transform.GetChild(0).animation)
		{
			states.Add (animState);
		}


		BoostPedal.GetComponent<BoxCollider2D> ().enabled = true;


		TutorialSpotlight = Instantiate (Resources.Load ("Tutorial/Tutorial boost")) as GameObject;
		
		TutorialSpotlight.transform.FindChild ("Spotlight").position = BoostPedal.position;
		TutorialSpotlight.transform.FindChild ("TipText").position = BoostPedal.position;
	}
	
	/// <summary>
	/// Slides the spring up, points the arrow down from 5 units above it, then stops time and waits
	/// in state 5.
	/// </summary>
	public IEnumerator SlideSpringCoroutine()
	{
		float springPedalStartPosition_Y = SpringPedal.transform.position.y;
		
		UIManagerGame.instance.ShowItem (SpringPedal.gameObject);
		SpringPedal.GetComponent<BoxCollider2D> ().enabled = false;
		SpringPedal.gameObject.SetActive (true);
		SpringPedal.Translate (Vector3.down * 2.5f);
		
		while (SpringPedal.position.y < springPedalStartPosition_Y) {
			SpringPedal.Translate (Vector3.up * 3f * Time.unscaledDeltaTime);
			yield return new WaitForEndOfFrame();
		}

		arrow.transform.position = SpringPedal.position + Vector3.up * 5;
		arrow.transform.localScale = Vector3.one;
		arrow.transform.eulerAngles = new Vector3 (0, 0, 270);
		
		arrow.SetActive (true);

		states.Clear ();
		
		foreach(AnimationState animState in arrow.transform.GetChild(0).animation)
		{
			states.Add (animState);
		}


		SpringPedal.GetComponent<BoxCollider2D> ().enabled = true;

		Time.timeScale = 0;
		tutorialState = 5;
		
		TutorialSpotlight = Instantiate (Resources.Load ("Tutorial/Tutorial Spring")) as GameObject;
		
		TutorialSpotlight.transform.FindChild ("Spotlight").position = SpringPedal.position;
		TutorialSpotlight.transform.FindChild ("TipText").position = SpringPedal.position;
	}

	/// <summary>
	/// Repeats the gas pedal slide without changing state, time or the arrow.
	/// </summary>
	public IEnumerator SlideDashboardCoroutine()
	{
		Vector3 gasPedalStartPosition = GasPedal.position;
		GasPedal.Translate (Vector3.down * 2.5f);
		
		while (GasPedal.position.y < gasPedalStartPosition.y) {
			GasPedal.Translate (Vector3.up * 3f * Time.unscaledDeltaTime);
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Both time changes are run as GameManager coroutines started on this object.
	/// </summary>
	public void NormalTime()
	{
		StartCoroutine (GameManager.TimeFastener(1f));
	}

	public void HalfTime()
	{
		StartCoroutine(GameManager.SetTime(.5f));
	}

	void ReturnGravity()
	{
		UnityEngine.Physics2D.gravity = new Vector2(0, Constants.NORMAL_GRAVITY);
	}



	/// <summary>
	/// Waits in state 2 for a brake tap while the spin plays at the character's mouth. The arrow
	/// points at the brake, the gas pedal is faded, and the spotlight text is set for starting a
	/// spin.
	/// </summary>
	public void ShowBrakeSpin()
	{
		tutorialState = 2;
		//arrow

		Vector2 arrowPos = (Vector2)BrakePedal.position + new Vector2 (1.7f, 2.3f);
		
		arrow.transform.position = arrowPos;

		Quaternion rotBrake = new Quaternion ();
		rotBrake.eulerAngles = new Vector3 (0, 0, 225);
		
		arrow.transform.rotation = rotBrake;

		arrow.transform.localScale = new Vector3(1f, -1f, 1f);
		
		arrow.SetActive(true);

		//spin

		Vector2 spinPos = Car.instance.transform.FindChild ("Dude(Clone)/Dude Head/Dude Mouth").position;

		spinDirection = -1;
		spin.transform.position = spinPos;
		spin.SetActive (true);

		states.Clear ();

		foreach(AnimationState state in spin.animation)
		{
			states.Add (state);
		}

		foreach(AnimationState animState in arrow.transform.GetChild(0).animation)
		{
			states.Add (animState);
		}

		TutorialSpotlight = Instantiate (Resources.Load ("Tutorial/Tutorial Spin")) as GameObject;
		
		TutorialSpotlight.transform.FindChild ("Spotlight").position = spinPos;
		TutorialSpotlight.transform.FindChild ("Spotlight/TextSpin").GetComponent<Translatable>().SetText("Tutorial.StartSpin",string.Empty,false);
		
		TutorialSpotlight.transform.FindChild ("TipText").position = new Vector3(2.0f, -1.0f, -5);
		TutorialSpotlight.transform.FindChild ("TipText/TextBottom").GetComponent<Translatable>().SetText("Tutorial.SpinBrake",string.Empty,false);

		GasPedal.GetComponentInChildren<SpriteRenderer>().color = Constants.FADE_COLOR;

		StartCoroutine (GameManager.TimeStop ());
	}

	/// <summary>
	/// Waits in state 3 for a gas tap; the spin is mirrored by the negative x scale, and Update
	/// slides the arrow from brake to gas starting at arrowStartTime.
	/// </summary>
	public void ShowGasSpin()
	{
		arrowStartTime = Time.unscaledTime;

		tutorialState = 3;
		//spin

		Vector2 spinPos = Car.instance.transform.FindChild ("Dude(Clone)/Dude Head/Dude Mouth").position;

		spinDirection = 1;
		spin.transform.position = spinPos;

		spin.transform.localScale = new Vector3 (-1, 1, 1);

		spin.SetActive (true);

		//rear arrow

		arrow.SetActive (true);

		states.Clear ();
		
		foreach(AnimationState state in spin.animation)
		{
			states.Add (state);
		}

		foreach(AnimationState animState in arrow.transform.GetChild(0).animation)
		{
			states.Add (animState);
		}
		

		TutorialSpotlight = Instantiate (Resources.Load ("Tutorial/Tutorial Spin")) as GameObject;
		
		TutorialSpotlight.transform.FindChild ("Spotlight").position = spinPos;
		TutorialSpotlight.transform.FindChild ("Spotlight/TextSpin").GetComponent<Translatable>().SetText("Tutorial.StopSpin",string.Empty,false);
		
		TutorialSpotlight.transform.FindChild ("TipText").position = new Vector3(-2,-1,-5);
		TutorialSpotlight.transform.FindChild ("TipText/TextBottom").GetComponent<Translatable>().SetText("Tutorial.SpinGas",string.Empty,false);
		
		BrakePedal.GetComponentInChildren<SpriteRenderer>().color = Constants.FADE_COLOR;
		
		StartCoroutine (GameManager.TimeStop ());
	}

    /// <summary>
    /// Marks the tutorial done and resets its loadout: no helmet, boost owned, no springs, no
    /// vehicle and the first character.
    /// </summary>
    private void OnDisable()
    {
        GameInfo.Tutorial = false;
        GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Buy = false;
		GameInfo.GetFreakItem(Enums.FreakItem.Boost).Buy = true;
        GameInfo.GetFreakItem(Enums.FreakItem.Spring).Count = 0;
        GameInfo.GetFreakItem(Enums.FreakItem.Spring).Buy = false;
        PlayerProgression.TutorialCompleted = true;
        GameInfo.CurrentVehicle = null;
        PlayerProgression.LastActiveCharacter = (int)Enums.Character.Dude;
        GameInfo.CurrentCharacter = PlayerProgression.Characters[0];
    }
}
