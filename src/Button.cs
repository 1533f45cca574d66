/*
 * Turns a sprite into a pressable menu button. While pressed, its sprite shrinks to 80% height and
 * fades, and it returns to normal when the pointer leaves or is released. A scrollable button
 * watches the first touch, and once the touch moves far enough the press becomes a scroll through
 * the shared MenuEvents.IsScrolling flag. When the button is released over itself and no scroll
 * has started, the collider's tag picks one MenuEvents handler. A click sound then plays, which
 * some handlers may change through a ref argument, and Reset clears the drag state.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class Button : MonoBehaviour {

	public GameObject ButtonSpriteObject;
	public bool Selected;
	public bool Scrollable;
	public Enums.ScrollDirection ScrollDirection;
	/// <summary>
	/// An integer that some handlers receive, such as credits, gift pack and tuning part clicks.
	/// </summary>
	public int Parameter;
	public bool Rescale = true;
	public bool Recolor = true;

	// Private members
	private bool _disabled;
	/// <summary>
	/// Turning this on disables the collider, so mouse events stop; Update keeps the sprite faded
	/// every frame while it stays disabled.
	/// </summary>
	public bool Disabled
	{
		set
		{
			// Update fades a disabled button's sprite every frame; enabling it restores the colour.
			if(_disabled && !value && ButtonSpriteObject != null)
			{
				ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
			}
			_disabled = value;
			BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();
			if(col!=null)
			{
				col.enabled = !value;
			}
		}
		get
		{
			return _disabled;
		}
	}

	#region Private variables
	/// <summary>
	/// True from a press until Reset runs or the touch moves past the drag threshold.
	/// </summary>
	private bool isDragging;
	/// <summary>
	/// The sprite's resting scale, taken in Start and used to undo the pressed look.
	/// </summary>
	private Vector3 originalSize;
	/// <summary>
	/// The pressed scale. OnMouseExit sets it equal to originalSize, and OnMouseEnter checks that
	/// to tell the rest look from the pressed look.
	/// </summary>
	private Vector3 currentSize;
	private Vector2 originalPosition;
	private Vector2 newPosition;
	private GameObject pressedButton;
	private float distanceScrolled;
	private Vector2 dragStart;

	/// <summary>
	/// Auxiliary paramater that can be applied to the button
	/// </summary>
	/// <value>The component parameter.</value>
	public Component ComponentParameter{ set; get;}
	/// <summary>
	/// Auxiliary object parameter 
	/// </summary>
	/// <value>The object parameter.</value>
	public object ObjectParameter{ set; get;}

	#endregion

	#region MonoBehaviours

	// Use this for initialization
	void Start () {
		// Without an assigned sprite the first child SpriteRenderer is used; failing that, an
		// object with a blank SpriteRenderer is used so scaling and recolouring still work.
		if(ButtonSpriteObject == null)
		{
			SpriteRenderer sr = gameObject.GetComponentInChildren<SpriteRenderer>();
			if(sr !=null)
			{
				ButtonSpriteObject = sr.gameObject;
			}
		}

		if(ButtonSpriteObject == null)
		{
			ButtonSpriteObject = new GameObject("SpurdoButton");
			ButtonSpriteObject.AddComponent<SpriteRenderer>();
		}
		// Read only after the sprite object is settled, so the resting scale belongs to the object
		// that gets scaled.
		originalSize = ButtonSpriteObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first touch is read, so a mouse drag never turns a press into a scroll.
		if(Scrollable && isDragging && Input.touchCount > 0)
		{
			Vector2 mousePos = Input.GetTouch(0).position;
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint((Vector3)mousePos);
			switch(ScrollDirection)
			{
			case Enums.ScrollDirection.Horizontal:
				// The distance is measured from the press point along the chosen axis, and any
				// other direction is treated as horizontal.
				distanceScrolled = MenuEvents.MouseWP.x - dragStart.x;
				break;
			case Enums.ScrollDirection.Vertical:
				distanceScrolled = MenuEvents.MouseWP.y - dragStart.y;
				break;
			default:
				distanceScrolled = MenuEvents.MouseWP.x - dragStart.x;
				break;
			}
			// Moves the old point forward each frame, so a scroll that starts here begins its
			// first step from the current position.
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
			// Past 0.075 world units the press becomes a scroll; a finger moving from x 1.00 to
			// 1.08 covers 0.08 and switches, so the release will not fire a click.
			if(Mathf.Abs(distanceScrolled) > 0.075f)
			{
				isDragging = false;
				MenuEvents.IsScrolling = true;
			}
		}

		if(Disabled)
		{
			ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
		}
	}

	void OnMouseDown()
	{
		// Records this button as the pressed one, so enter and exit events react only on the
		// button that took the press.
		MenuEvents.instance.PressedButton = gameObject;
		dragStart = (Vector2) Camera.main.ScreenToWorldPoint (Input.mousePosition);
		MenuEvents.MouseWP = dragStart;
		isDragging = true;
		currentSize = new Vector3 (originalSize.x, originalSize.y, originalSize.z);
		// The pressed look squashes only the height; a resting y scale of 1.0 becomes 0.8.
		currentSize.y *= 0.8f;
		if(Rescale)
		{
			ButtonSpriteObject.transform.localScale = currentSize;
		}
		if(Recolor)
		{
			ButtonSpriteObject.GetComponent<SpriteRenderer> ().color = Constants.FADE_COLOR;
		}
	}

	void OnMouseUp()
	{
		// Reset also clears the shared scroll flag, so the next press starts from rest.
		Reset ();
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		MenuEvents.instance.PressedButton = null;
		if(Rescale)
		{
			ButtonSpriteObject.transform.localScale = originalSize;
		}
		if(Recolor)
		{
			ButtonSpriteObject.GetComponent<SpriteRenderer> ().color = Color.white;
		}
	}

	void OnMouseEnter()
	{
		// When the pointer comes back over the pressed button, the pressed look returns, but only
		// if the button shows its resting look and no scroll has begun.
		if (isDragging 
		    && MenuEvents.instance.PressedButton == gameObject
		    && currentSize == originalSize 
		    && !MenuEvents.IsScrolling) {
			originalSize = ButtonSpriteObject.transform.localScale;
			currentSize = new Vector3 (originalSize.x, originalSize.y, originalSize.z);
			currentSize.y *= 0.8f;
			if(Rescale)
			{
				ButtonSpriteObject.transform.localScale = currentSize;
			}
			if(Recolor)
			{
				ButtonSpriteObject.GetComponent<SpriteRenderer> ().color = Constants.FADE_COLOR;
			}
		} 
	}

	void OnMouseExit()
	{
		// When the pointer leaves during a press, the resting look returns, and currentSize is
		// marked as resting so a return can press it again.
		if (this.isDragging && MenuEvents.instance.PressedButton == gameObject) {
			if(Rescale)
			{
				ButtonSpriteObject.transform.localScale = originalSize;
			}
			currentSize = originalSize;
			if(Recolor)
			{
				ButtonSpriteObject.GetComponent<SpriteRenderer> ().color = Color.white;
			}
		}
	}

	void OnMouseUpAsButton()
	{
		if(Rescale)
		{
			ButtonSpriteObject.transform.localScale = originalSize;
		}
		if(Recolor)
		{
			ButtonSpriteObject.GetComponent<SpriteRenderer> ().color = Color.white;
		}

		// A press that became a scroll restores the look but runs no handler and plays no sound.
		if (!MenuEvents.IsScrolling) {
			Enums.UISounds sound = Enums.UISounds.Default;

			// Tags are checked in order and the first match wins. A tag with no match still plays
			// the default sound.
			if (collider2D.CompareTag ("play_button")) {
				sound = Enums.UISounds.Curtain;
				MenuEvents.instance.OnPlayButtonClicked (gameObject);
				// The play button disables its collider and stays faded, so it cannot be pressed
				// twice.
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				if(Recolor)
				{
					ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
				}
			} else if (collider2D.CompareTag ("close_button")) {
				// Passes the parent, so the handler gets the panel that holds this button.
				MenuEvents.instance.OnCloseButtonClick (transform.parent.gameObject);			
			} else if (collider2D.CompareTag ("options_button")) {
				MenuEvents.instance.OnOptionsButtonClick ();
			} else if (collider2D.CompareTag ("checkpoint_button")) {
				MenuEvents.instance.OnCheckpointButtonClick (gameObject);
			} else if (collider2D.CompareTag ("next_button")) {
				MenuEvents.instance.OnNextButtonClick (ref sound);
			} else if (collider2D.CompareTag ("previous_button")) {
				MenuEvents.instance.OnPreviousButtonClick ();
			} else if (collider2D.CompareTag ("shop_button")) {
				MenuEvents.instance.OnShopButtonClick (transform.parent.gameObject);
			} else if (collider2D.CompareTag ("sfx_button")) {
				MenuEvents.instance.OnSFXButtonClick (gameObject);
			} else if (collider2D.CompareTag ("music_button")) {
				MenuEvents.instance.OnMusicButtonClick (gameObject);
			} else if (collider2D.CompareTag ("exit_button")) {
				MenuEvents.instance.OnExitButtonClick ();
			} else if (collider2D.CompareTag ("more_games_button")) {
				LorviRa.Instance.MoreGameButtonClicked();
			} else if (collider2D.CompareTag ("privacy_button")) {
				Application.OpenURL ("http://racing-studio.example/privacypolicy.html");
			} else if (collider2D.CompareTag ("team_button")) {
				Application.OpenURL ("http://racing-studio.example/credits.html");
			} else if (collider2D.CompareTag ("google_play_button")) {
			} else if (collider2D.CompareTag ("credits_button")) {
				MenuEvents.instance.OnCreditButtonClick (gameObject.GetComponent<Button>().Parameter);
			} else if (collider2D.CompareTag ("premium_credits_button")) {

				// The object's name must equal an item's Name to select a purchase. The object
				// with the secret name sends null instead.
				if (gameObject.name != "Secret Buy Gems Button") {
					MenuEvents.instance.OnPremiumCreditButtonClick (
			            GameInfo.CurrentIapHandler.
							     PurchasableItems.Find (x => x.Name.Equals (gameObject.name)));
				} else {
					MenuEvents.instance.OnPremiumCreditButtonClick (null);
				}
			} else if (collider2D.CompareTag ("car_button")) {
				MenuEvents.instance.OnCarButtonClick (gameObject.GetComponent<CarItem>(), ref sound);
			} else if (collider2D.CompareTag ("character_button")) {
				MenuEvents.instance.OnCharacterButtonClick (gameObject.GetComponent<CharacterItem>(), ref sound);
			} else if (collider2D.CompareTag ("garage_button")) {
				sound = Enums.UISounds.Splitter;
				MenuEvents.instance.OnGarageButtonClick ();
			} else if (collider2D.CompareTag ("character_panel_button")) {
				sound = Enums.UISounds.Splitter;
				MenuEvents.instance.OnCharacterButtonClick();
			}else if(collider2D.CompareTag("sign_in_panel_button")) {
				sound = Enums.UISounds.Splitter;
				MenuEvents.instance.OnSigninPanelButtonClick();
			} else if(collider2D.CompareTag("sign_in_button")) {
				MenuEvents.instance.OnSigninButtonClick();
			} else if (collider2D.CompareTag ("upgrade_button")) {
				// Before the shop tutorial is done, the first speed upgrade goes to the tutorial
				// handler. The early return also skips the click sound and Reset below.
				if (!PlayerProgression.ShopTutorialCompleted && GameInfo.CurrentVehicle.TopSpeedUpgrades == 0) {
					MenuEvents.instance.OnShopTutorialUpgradeSpeedClick (ref sound);
					return;
				}
				MenuEvents.instance.OnUpgradeButtonClick (gameObject.GetComponent<UpgradeItem> ());
			} else if (collider2D.CompareTag ("freakstuff_button")) {
				// Before the shop tutorial is done, every freak-stuff click goes to the tutorial
				// handler and returns early in the same way.
				if (!PlayerProgression.ShopTutorialCompleted) {
					MenuEvents.instance.OnTutoialFreakStuffClick (GetComponent<FreakShopItem> (), ref sound);
					return;
				}
				MenuEvents.instance.OnFreakStuffButtonClick (GetComponent<FreakShopItem> ());
			} else if (collider2D.CompareTag ("car_tab")) {
				sound = Enums.UISounds.Tab;
				MenuEvents.instance.TuningTabButtonClick (Enums.TuningTab.Car);
			} else if (collider2D.CompareTag ("compose_tab")) {
				sound = Enums.UISounds.Tab;
				MenuEvents.instance.ComposeTabButtonClick (Enums.ComposeTab.Compose);
			} else if (collider2D.CompareTag ("freak_tab")) {
				sound = Enums.UISounds.Tab;
				MenuEvents.instance.TuningTabButtonClick (Enums.TuningTab.FreakStuff);
				// While the shop tutorial is unfinished, opening this tab also moves the tutorial
				// to its next state.
				if (!PlayerProgression.ShopTutorialCompleted) {
					BaseTutorialManager<TutorialShopManager>.Instance.ChangeState ();
				}
			} else if (collider2D.CompareTag ("play_checkpoint_button")) {
				MenuEvents.instance.OnPlayCheckpointButtonClick (ref sound);
			} else if (collider2D.CompareTag ("stats_button")) {
				MenuEvents.instance.OnStatsButtonClick ();
			} else if (collider2D.CompareTag ("mask")) {
				MenuEvents.instance.OnCloseButtonClick (gameObject.transform.parent.gameObject);
			} else if (collider2D.CompareTag ("fuel_button")) {
				sound = Enums.UISounds.Gasoline;
				MenuEvents.instance.OnFuelButtonClick ();
			} else if (collider2D.CompareTag ("daily_dropdown_button")) {
				MenuEvents.instance.OnDailyDropDownClicked (gameObject);
			} else if (collider2D.CompareTag ("game_center_button")) {		
			} else if (collider2D.CompareTag ("daily_challenge_button")) {
				// When no date is stored or the stored text fails to parse, TryParse leaves the
				// minimum date, so the challenge opens. A click at 10:00 stores 10:00 the next day
				// and schedules a notification about 86400 seconds away. Further clicks before
				// then do nothing, and the panel stays open.
				DateTime nextDailyChallenge = new DateTime ();
				DateTime.TryParse (PlayerPrefs.GetString ("NextDailyChallenge"), out nextDailyChallenge);
				if (DateTime.Now.CompareTo (nextDailyChallenge) > 0) {
					nextDailyChallenge = DateTime.Now.AddDays (1.0);
					PlayerPrefs.SetString ("NextDailyChallenge", nextDailyChallenge.ToString ());
					PlayerPrefs.Save ();
					MenuEvents.instance.OnDailyChallengeButtonClicked ();	
					LocalNotificationService.Instance.ScheculeLocalNotification((int)Enums.NotificationType.DailyChallenge, 
					                                                            "大头赛车", 
					                                                            "Daily Challenge is ready to launch!", 
					                                                            (int)(nextDailyChallenge.Subtract(DateTime.Now)).TotalSeconds);
					// Hides the panel that holds this button once the challenge has started.
					transform.parent.gameObject.SetActive (false);
				}
			} else if (collider2D.CompareTag ("use_gems_button")) {
				// This handler picks the sound itself from the component stored on the button.
				sound = MenuEvents.instance.OnUseGemsButtonClicked (this.ComponentParameter);
			} else if (collider2D.CompareTag ("watch_ad_button")) {
				DDService.OnPurchaseGasSuccess("watch_ad");
			} else if (collider2D.CompareTag ("achievements_tab_button")) {
				MenuEvents.instance.OnAchievementsTabClicked ();					
			} else if (collider2D.CompareTag ("stats_tab_button")) {
				MenuEvents.instance.OnStatsTabClicked ();
			} else if (collider2D.CompareTag ("reclaim_button")) {
				// AchievementItem.RefreshItem stored the achievement and its item on this button,
				// so the handler can claim that level and refresh the row.
				MenuEvents.instance.OnReclaimButtonClicked (this.ObjectParameter, this.ComponentParameter);
				sound = Enums.UISounds.CashRegister;
			} else if (collider2D.CompareTag ("unlimited_fuel_button")) {
				// These two fuel purchases match the item's Type to the object's name, while gem
				// purchases match its Name.
				MenuEvents.instance.OnFullFuelButtonClick(GameInfo.CurrentIapHandler.
				PurchasableItems.Find (x => x.Type.Equals (gameObject.name)));	
			} else if (collider2D.CompareTag ("oneyuan_fullfuel_button")) {
				MenuEvents.instance.OnOneYuanFullFuelButtonClick(GameInfo.CurrentIapHandler.
				    PurchasableItems.Find (x => x.Type.Equals (gameObject.name)));
			} else if (collider2D.CompareTag ("cancel_share")) {
				MenuEvents.instance.OnShareCancelButtonClicked (this.transform.gameObject);
			} else if (this.collider2D.CompareTag("endless_button")) 
			{
				// Only the EndlessButton subclass carries an Episode, so a plain Button with this
				// tag runs nothing.
				if (this is EndlessButton)
				{
					MenuEvents.instance.OnEndlessPreviewButtonClicked((byte)GetComponent<EndlessButton>().Episode);
				}
			} else if (collider2D.CompareTag("play_endless_button")) {
				MenuEvents.instance.OnEndlessPlayButtonClicked();
			} else if (collider2D.CompareTag ("event_button")) {
				MenuEvents.instance.OnEventsClicked();
			} else if (collider2D.CompareTag ("event_tab")) {
				MenuEvents.instance.OnEventTabClicked (this.name);
			} else if (collider2D.CompareTag ("gift_Pack")) {
				MenuEvents.instance.buyGiftPack (this.Parameter);
			} else if (collider2D.CompareTag ("event_content")) {
				MenuEvents.instance.claimEventReward (name, this.GetComponent<EventItem>());
			} else if(collider2D.CompareTag ("previous_character_button")) {
				MenuEvents.instance.OnPreviousCharacterClick();
			} else if(collider2D.CompareTag ("next_character_button")) {
				MenuEvents.instance.OnNextCharacterClick();
			} else if(collider2D.CompareTag ("select_character")) {
				MenuEvents.instance.OnSelectCharacterClick(ref sound);
			} else if(collider2D.CompareTag ("next_event_tab_button")) {
				MenuEvents.instance.OnNextEventTabClick();
			} else if(collider2D.CompareTag ("previous_event_tab_button")) {
				MenuEvents.instance.OnPreviousEventTabClick();
			} else if(collider2D.CompareTag ("back_to_mainmenu_button")) {
				MenuEvents.instance.OnBackToMainMenuButtonClick();
			} else if(collider2D.CompareTag ("friend_share_button")) {
				MenuEvents.instance.OnFriendShareClicked();
			} else if(collider2D.CompareTag ("weixin_share_button")) {
				MenuEvents.instance.OnWeiXinShareClicked();
			} else if(collider2D.CompareTag("upgrade_character_Credit")) {
				MenuEvents.instance.CharacterLevelUp_Credit(ref sound);
			} else if(collider2D.CompareTag("upgrade_character_PremiumCredits")) {
				MenuEvents.instance.CharacterLevelUp_PremiumCredit();
			} else if(collider2D.CompareTag("curtain_option_button")) {
				MenuEvents.instance.onShowCurtainOptionClicked();
			} else if(collider2D.CompareTag("serve_button")) {
				MenuEvents.instance.onServeClicked();
			} else if(collider2D.CompareTag("spin_wheel_button")) {
				MenuEvents.instance.OnSpinWheelClicked();
			} else if(collider2D.CompareTag("tuning_vehiclePart_button")) {
				MenuEvents.instance.OnVehiclePartChooseClicked(gameObject.GetComponent<VehiclePartItem>());
			} else if(collider2D.CompareTag("tuning_Part_button")) {
				MenuEvents.instance.OnTuningVehiclePartClicked(this.Parameter);
			} else if(collider2D.CompareTag("tuning_comspose_button")){
				MenuEvents.instance.OnComposeClicked();
			} else if(collider2D.CompareTag("disturb_tab")) {
				sound = Enums.UISounds.Tab;
				MenuEvents.instance.ComposeTabButtonClick(Enums.ComposeTab.Disturb);
			} else if(collider2D.CompareTag("tuning_disturb_button")){
				MenuEvents.instance.OnDisturbClicked(gameObject.GetComponent<DisturbItem>());
			} else if(collider2D.CompareTag("buy_item_button")){
				MenuEvents.instance.DoConfirmClicked();
			} else if(collider2D.CompareTag("showComposePanel")){ 
				MenuEvents.instance.OnShowComposePanelClicked();
			} else if(collider2D.CompareTag("lottery_button")) {
				MenuEvents.instance.OnMainMenuLotteryButtonClicked();
			}else if(collider2D.CompareTag("lottery_coin_1")) {
				MenuEvents.instance.OnLotteryClicked_COIN();
			}else if(collider2D.CompareTag("lottery_gem_1")) {
				MenuEvents.instance.OnLotteryClicked_GEM();
			}else if(collider2D.CompareTag("lottery_gem_10")) {
				MenuEvents.instance.OnLotteryClicked_GEM_10();
			}
			// The sound plays after dispatch, so handlers that take it by ref can replace the
			// default.
			MenuEvents.instance.PlayClickSound (sound);
		}


		// Runs after scrolls as well, so a scroll ends when the finger lifts over a button.
		Reset ();
	}
	#endregion

	/// <summary>
	/// Clears the local drag state and the shared scroll flag, which also stops AchievementsScroll
	/// from following the touch.
	/// </summary>
	private void Reset()
	{
		distanceScrolled = 0f;
		isDragging = false;
		dragStart = Vector2.zero;
		MenuEvents.IsScrolling = false;
		distanceScrolled = 0f;
	}
}
