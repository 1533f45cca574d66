/*
 * Drives the menu scene's screens. Each Show or Load method turns on a panel and records the
 * screen in GameInfo.CurrentWindow, first moving the old value into GameInfo.PreviousWindow. Most
 * Hide methods then copy PreviousWindow back into CurrentWindow, so only one level of return is
 * kept. Start picks the first screen from the window left in GameInfo and then refreshes the
 * counters through UpdateStats. LoadMainMenu rebuilds the hub on every call: bottom bar, tip
 * badges, cached car preview, character and at most one tutorial or prompt. FadeOut and FadeIn
 * chain as coroutines to swap two screens behind a full-screen sprite, and the lottery methods
 * build a fresh reward holder that a coroutine animates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static Enums;
using UnityEngine;

public class UIManagerMenu : MonoBehaviour
{
    // The static instance
    private static UIManagerMenu _instance;

    public MapSlider MapSlider;
    public GameObject Background;
    public GameObject EpisodePanel;
    public GameObject GaragePanel;
    public GameObject CharacterPanel;
    public GameObject TuningPanel;
    public GameObject OptionsPanel;
    public GameObject ShopPanel;
    public GameObject MainMenuPanel;
    public GameObject EventPanel;
    public GameObject OutOfOrderMask;
    public GameObject TopBar;
    public GameObject BottomBar;

    public GameObject TuningTabContainer;
    public GameObject LevelPanel;
    public GameObject BossPanel;
    public GameObject EndlessPanel;
    public GameObject StatsPanel;
    public GameObject FuelPanel;
    public GameObject SigninPanel;
    public GameObject RewardDialog;
    public GameObject DailyChallengeDropDown;
    public GameObject NotificationDialog;
    public GameObject StatsContainer;
    public GameObject FuelContainer;
    public GameObject OutOfCoinsDialog;
    public GameObject BuyGemsDialog;
    public GameObject ExitConfirmationDialog;
    public GameObject NextButton;
    public GameObject PreviousButton;
    public GameObject ExtraButton;
    /// <summary>
    /// Sprite whose alpha FadeOut raises and FadeIn lowers. FadeIn turns it off again once the fade
    /// is over.
    /// </summary>
    public GameObject Fader;
    /// <summary>
    /// Shown and hidden by the SetLoadingMask overloads, which also write its message key.
    /// </summary>
    public GameObject LoadingMask;
    public GameObject PurchaseFailedDialog;
    public GameObject NoticeDialog;
    public GameObject ConfirmDialog;
    public GameObject ResultDialog;
    public GameObject GiftPackDialog;
    public GameObject LotteryDialog;
    public GameObject LotteryRewardsDialog;
    public NotificationBox notificationBox;
    public TextMesh CreditsText;
    public TextMesh PremiumCreditsText;
    public TextMesh GooglePlayConnectButton;
    public TextMesh CanClaimEventAmount;
    public Sprite GooglePlayConnect;
    public Sprite GooglePlayDisconnect;
    public GameObject GooglePlayConnectButtonGO;

    /// <summary>
    /// The icon slots are read by fixed index in LoadGarage, LoadTuning, LoadMainMenu and
    /// setTuningTab. Reordering this array changes all of those icons.
    /// </summary>
    public Sprite[] ExtraIcons;
    public Sprite[] UpgradeSprites;
    public Sprite[] StarIcons;
    public Sprite[] CheckpointIcons;
    public Sprite[] LevelIcons;
    /// <summary>
    /// Indexed by the switch in ShowGiftPack, which reads up to index 6, so at least seven entries
    /// are needed.
    /// </summary>
    public Sprite[] packageTitles;
    public ComposePanel composePanel;

    // Tuning
    private Dictionary<TuningTab, GameObject> TuningTabToObject = new Dictionary<TuningTab, GameObject>();
    /// <summary>
    /// Must hold the same keys as TuningTabToObject, because UpdateTuningTabs looks up each of that
    /// map's keys here. LoadTuning rebuilds both maps when their counts differ.
    /// </summary>
    private Dictionary<TuningTab, GameObject> TuningTabToContent = new Dictionary<TuningTab, GameObject>();
    /// <summary>
    /// Holds one instantiated preview per Vehicle type. LoadMainMenu creates each preview the first
    /// time that type is current and reuses it afterwards, with only the current one active.
    /// </summary>
    private Dictionary<Vehicle, GameObject> menuVechicle = new Dictionary<Vehicle, GameObject>();

    /// <summary>
    /// Finds the scene object on first use and caches it. FindObjectOfType gives null when no
    /// UIManagerMenu exists, and the getter then searches again on the next call.
    /// </summary>
    public static UIManagerMenu instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UIManagerMenu)) as UIManagerMenu;
            }

            return _instance;
        }
    }

    /// <summary>
    /// Set in Start from the episode panel's "Map Holder" child.
    /// </summary>
    public Transform MapHolder { get; set; }

    /// <summary>
    /// Where all the UI initialization happens, UI has to be synced only here
    /// All load methods are basically a trigger, all workloads should be carried out by controllers, UI updates should only happen in Here
    /// Update and some other handlers are an exception on the case above, should NEVER call Singleton methods directly
    /// </summary>
    private void Start()
    {
        MapHolder = EpisodePanel.transform.FindChild("Map Holder");
        // SetupUI may run BellariaUtils.InitGame on a fresh launch, so UpdateStats must come after
        // it to read the loaded progression values.
        SetupUI();
        UpdateStats();
    }

    /// <summary>
    /// Picks the first screen from GameInfo.CurrentWindow as the previous scene left it. Returning
    /// from a race (Window.Game) reopens tuning, and a daily challenge reopens the episode
    /// selector.
    /// </summary>
    private void SetupUI()
    {
        // If the player is returning from the game, kill it, and destroy the car
        if (GameInfo.PreviousWindow == Window.Game)
        {
            CurtainPanel.instance.Toggle();
            Destroy(GameObject.Find("Car Deliverer"));
        }

        switch (GameInfo.CurrentWindow)
        {
            case Window.Start:
                // PlayerProgression.Initialized keeps InitGame and the frame cap from running
                // again when the start screen is entered later.
                if (!PlayerProgression.Initialized)
                {
                    BellariaUtils.SetFrameCap();
                    BellariaUtils.InitGame();
                }
                LoadStartScreen();
                break;
            case Window.EpisodeSelector:
                LoadEpisodeSelector();
                break;
            case Window.Daily:
                LoadEpisodeSelector();
                break;
            case Window.Garage:
                LoadGarage();
                break;
            case Window.Tuning:
                LoadTuning();
                break;
            case Window.Game:
                LoadTuning();
                break;
            case Window.MainMenu:
                LoadMainMenu();
                break;
            default:
                // Any other window falls back to the start screen. On a cold start the window is
                // first derived from the loaded scene index (for example, the menu scene gives
                // Window.Start) before InitGame runs. LoadStartScreen then sets Window.Start in
                // every case.
                if (!PlayerProgression.Initialized)
                {
                    switch (Application.loadedLevel)
                    {
                        case (int) Scene.Splash:
                            GameInfo.CurrentWindow = Window.Splash;
                            break;
                        case (int) Scene.Menu:
                            GameInfo.CurrentWindow = Window.Start;
                            break;
                        case (int) Scene.Game:
                            GameInfo.CurrentWindow = Window.Game;
                            break;
                    }
                    BellariaUtils.SetFrameCap();
                    BellariaUtils.InitGame();
                }

                LoadStartScreen();
                break;
        }
    }

    /// <summary>
    /// With softReset true, only the main menu panel in this scene is shown. With false, the scene
    /// is loaded again through "PreloaderScene", with GameInfo.NextScene pointing back to the menu.
    /// </summary>
    public void LoadStartScreen(bool softReset = true)
    {
        GameInfo.CurrentWindow = Window.Start;
        if (softReset)
        {
            MainMenuPanel.SetActive(true);
        }
        else
        {
            GameInfo.NextScene = Scene.Menu;
            Application.LoadLevel("PreloaderScene");
        }
    }

    // Episode Selector

    public void LoadEpisodeSelector()
    {
        GameInfo.CurrentWindow = Window.EpisodeSelector;
        EpisodePanel.SetActive(true);
    }


    /// <summary>
    /// Acts only while the episode selector is current. It compares the current time with the time
    /// stored under "NextDailyChallenge". When the stored text can't be parsed, TryParse leaves
    /// next at DateTime.MinValue, so the dropdown shows.
    /// </summary>
    public void CheckIfDailyIsReady()
    {
        if (GameInfo.CurrentWindow == Window.EpisodeSelector)
        {
            var result = PlayerPrefs.GetString("NextDailyChallenge");
            DateTime next;
            DateTime.TryParse(result, out next);

            // CompareTo returns above zero only once the stored time has passed; an exactly equal
            // time keeps the dropdown hidden.
            if (DateTime.Now.CompareTo(next) > 0)
                DailyChallengeDropDown.SetActive(true);
            else
                DailyChallengeDropDown.SetActive(false);
        }
    }

    public void HideEpisodeSelector()
    {
        EpisodePanel.SetActive(false);
    }


    // Garage

    public void LoadGarage()
    {
        // Unlike most Show methods, this one does its window bookkeeping at the very end, after
        // the bottom bar has been rebuilt.
        GaragePanel.SetActive(true);

        if (!PreviousButton.activeSelf)
            PreviousButton.SetActive(true);

        if (ExtraButton.activeSelf)
            ExtraButton.SetActive(false);

        // Snapshot of the selected vehicle. HideGarage copies it back into CurrentVehicle, so
        // leaving through HideGarage restores the vehicle that was selected on entry.
        GameInfo.PreviousVehicle = GameInfo.CurrentVehicle;

        // The upgrade notification is only switched on here; HideGarage switches it off again.
        if (Shop.CanUpgrade(GameInfo.CurrentVehicle))
            BottomBar.transform.FindChild("Next Button").FindChild("Garage Notification Sprite").gameObject.SetActive(true);

        //Set Position
        BottomBar.transform.FindChild("Previous Button").localPosition = new Vector3(-5.2f, -0.9f, 0.0f);

        //Set the Icons

        GameObject NextSprite = BottomBar.transform.FindChild("Next Button").FindChild("Next Icon Sprite").gameObject;
        GameObject PreviousSprite =
            BottomBar.transform.FindChild("Previous Button").FindChild("Previous Icon Sprite").gameObject;
        TextMesh buttonTextMeshPrevious =
            BottomBar.transform.FindChild("Previous Button").FindChild("Previous Text").GetComponent<TextMesh>();
        TextMesh buttonTextMeshNext = BottomBar.transform.FindChild("Next Button").FindChild("Next Text").GetComponent<TextMesh>();

        if (NextSprite != null)
        {
            // Garage layout: ExtraIcons[3] on Next and ExtraIcons[8] on Previous, with the upgrade
            // and previous texts. LoadTuning fills the same slots with other indices.
            NextSprite.GetComponent<SpriteRenderer>().sprite = ExtraIcons[3];
            PreviousSprite.GetComponent<SpriteRenderer>().sprite = ExtraIcons[8];
            buttonTextMeshNext.text = Translatable.GetTranslation("Common.Upgrade");
            buttonTextMeshPrevious.text = Translatable.GetTranslation("Common.Previous");
        }

        // Returning from a daily challenge leaves the curtain and the delivered car behind, so both
        // are cleared here; after a race SetupUI has cleared them already.
        if (GameInfo.PreviousWindow == Window.Daily)
        {
            CurtainPanel.instance.Toggle();
            Destroy(GameObject.Find("Car Deliverer"));
        }

        // Order matters: PreviousWindow has to take the old screen before CurrentWindow is
        // overwritten with Garage.
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Garage;
    }

    //Tuning


    public void LoadTuning()
    {
        // Marks tuning as current without saving PreviousWindow, so the previous value stays as
        // whatever screen recorded it last.
        GameInfo.CurrentWindow = Window.Tuning;

        if (!TopBar.activeSelf)
            TopBar.SetActive(true);
        if (DailyChallengeDropDown.activeSelf)
            DailyChallengeDropDown.SetActive(false);

        if (!Background.activeSelf)
            Background.SetActive(true);

        // Unlike the guarded toggles above, these four are set unconditionally; SetActive(true) on
        // an already active object changes nothing.
        BottomBar.SetActive(true);
        PreviousButton.SetActive(true);
        NextButton.SetActive(true);
        ExtraButton.SetActive(true);

        //Set Position
        BottomBar.transform.FindChild("Previous Button").localPosition = new Vector3(2.5f, -0.9f, 0.0f);

        //Set the Icons

        GameObject NextSprite = BottomBar.transform.FindChild("Next Button").FindChild("Next Icon Sprite").gameObject;
        GameObject PreviousSprite =
            BottomBar.transform.FindChild("Previous Button").FindChild("Previous Icon Sprite").gameObject;
        TextMesh buttonTextMeshPrevious =
            BottomBar.transform.FindChild("Previous Button").FindChild("Previous Text").GetComponent<TextMesh>();
        TextMesh buttonTextMeshNext = BottomBar.transform.FindChild("Next Button").FindChild("Next Text").GetComponent<TextMesh>();

        if (NextSprite != null)
        {
            // Tuning reuses the garage's icon slots with different indices: ExtraIcons[8] moves to
            // Next, ExtraIcons[0] goes to Previous, and Next reads "Common.Okay".
            NextSprite.GetComponent<SpriteRenderer>().sprite = ExtraIcons[8];
            PreviousSprite.GetComponent<SpriteRenderer>().sprite = ExtraIcons[0];
            buttonTextMeshNext.text = Translatable.GetTranslation("Common.Okay");
            buttonTextMeshPrevious.text = Translatable.GetTranslation("Common.Previous");
        }
        TuningPanel.SetActive(true);
        // The panel's vehicle and character setup is skipped when no vehicle is selected.
        if (GameInfo.CurrentVehicle != null)
        {
            TuningPanel.GetComponent<TuningPanel>().SetVehicleAndVharacter();
        }

        // Builds the tab maps on the first tuning visit, or again if they fall out of step (for
        // example, two buttons against one content). InitTuningTab clears both maps first, so Add
        // never meets a duplicate key.
        if (TuningTabToObject.Count == 0 || TuningTabToContent.Count != TuningTabToObject.Count)
        {
            InitTuningTab();
        }
    }

    /// <summary>
    /// Coroutine that raises the fader's alpha by Time.deltaTime each frame, so the fade takes
    /// about one second at any frame rate. It then hides WindowFadeOut and starts FadeIn as a
    /// separate coroutine. Only MainMenu, Tuning and EpisodeSelector are handled; other windows are
    /// neither hidden here nor loaded in FadeIn.
    /// </summary>
    public IEnumerator FadeOut(Window WindowFadeOut, Window WindowFadeIn)
    {


        float alpha = 0;
        Fader.SetActive(true);
        // The colour is set before alpha is increased, so the last drawn alpha is at most 1. At 60
        // fps this takes about 60 frames.
        while (alpha <= 1)
        {
            Fader.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
            alpha += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        switch (WindowFadeOut)
        {
            case Window.MainMenu:
                HideMainMenu();
                break;
            case Window.Tuning:
                HideTuning();
                break;
            case Window.EpisodeSelector:
                HideEpisodeSelector();
                break;
        }

        // The outgoing panel is already hidden while the fader is opaque; FadeIn loads the new
        // screen before it starts to clear.
        StartCoroutine(FadeIn(WindowFadeIn));
    }

    /// <summary>
    /// Loads the incoming window first, while the fader is still fully white, so the panel switch
    /// stays hidden. It then lowers alpha from 1 until it drops below 0, taking about a second.
    /// </summary>
    public IEnumerator FadeIn(Window window)
    {
        switch (window)
        {
            case Window.MainMenu:
                LoadMainMenu();
                break;
            case Window.Tuning:
                LoadTuning();
                break;
            case Window.EpisodeSelector:
                LoadEpisodeSelector();
                break;
        }

        float alpha = 1;
        Fader.SetActive(true);
        while (alpha >= 0)
        {
            Fader.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
            alpha -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        // Once the fade is over, the fader is turned off and the back button is allowed again
        // through MenuEvents.
        Fader.SetActive(false);
        MenuEvents.instance.BackButtonDisabled = false;
    }

    /// <summary>
    /// Records tuning as PreviousWindow but leaves CurrentWindow for the next Load call to set.
    /// </summary>
    public void HideTuning()
    {
        TuningPanel.SetActive(false);
        GameInfo.PreviousWindow = Window.Tuning;
    }

    /// <summary>
    /// Puts back the vehicle snapshot taken in LoadGarage and clears the upgrade notification that
    /// LoadGarage may have shown.
    /// </summary>
    public void HideGarage()
    {
        GaragePanel.SetActive(false);
        BottomBar.transform.FindChild("Next Button").FindChild("Garage Notification Sprite").gameObject.SetActive(false);
        GameInfo.CurrentVehicle = GameInfo.PreviousVehicle;
        GameInfo.PreviousWindow = Window.Garage;
    }

    /// <summary>
    /// Makes GameInfo.previousCharacter current again. ShowShop calls this before reloading the
    /// main menu when the character panel is open.
    /// </summary>
    public void HideCharacters()
    {
        CharacterPanel.SetActive(false);
        GameInfo.CurrentCharacter = GameInfo.previousCharacter;
        GameInfo.PreviousWindow = Window.Characters;
    }

    /// <summary>
    /// Hides Next and keeps Previous visible, with its text set to "Common.Previous".
    /// </summary>
    public void ShowCharacters()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Characters;
        CharacterPanel.SetActive(true);
        if (NextButton.activeSelf)
            NextButton.SetActive(false);

        if (!PreviousButton.activeSelf)
            PreviousButton.SetActive(true);

        // The slash path reaches the grandchild in one FindChild call, the same as the chained
        // calls in LoadGarage.
        BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<TextMesh>().text =
            Translatable.GetTranslation("Common.Previous");
    }

    /// <summary>
    /// Records the sign-in window as previous but leaves CurrentWindow for the caller to set.
    /// </summary>
    public void HideSigninPanel()
    {
        SigninPanel.SetActive(false);
        GameInfo.PreviousWindow = Window.Signin;
    }

    /// <summary>
    /// Gives the bottom bar the same treatment as ShowCharacters after saving the current window.
    /// </summary>
    public void ShowSigninPanel()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Signin;
        SigninPanel.SetActive(true);

        if (NextButton.activeSelf)
            NextButton.SetActive(false);

        if (!PreviousButton.activeSelf)
            PreviousButton.SetActive(true);

        BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<TextMesh>().text =
            Translatable.GetTranslation("Common.Previous");
    }

    /// <summary>
    /// Closes the shop if it is open, then shows options.
    /// </summary>
    public void ShowOptions()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Options;
        if (ShopPanel.activeSelf)
            ShopPanel.SetActive(false);
        OptionsPanel.SetActive(true);

        // The SFX and music "Disabled" overlays are only switched off here, for settings that are
        // on.
        if (GameInfo.SFXEnabled)
            OptionsPanel.transform.FindChild("Options Container/SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled =
                false;

        if (GameInfo.MusicEnabled)
            OptionsPanel.transform.FindChild("Options Container/Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled =
                false;
    }

    /// <summary>
    /// Returns to the window that ShowOptions saved.
    /// </summary>
    public void HideOptions()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        OptionsPanel.SetActive(false);
    }

    /// <summary>
    /// Passes the missing coins, gem price and coin price to a GemDialog among the dialog's
    /// children when one is found. The dialog opens either way.
    /// </summary>
    public void ShowOutOfCoinsDialog(int missingCoins, int gemPrice, int price)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.UseGems;
        OutOfCoinsDialog.SetActive(true);
        var dialog = OutOfCoinsDialog.GetComponentInChildren<GemDialog>();
        if (dialog != null)
            dialog.Setup(missingCoins, gemPrice, price);
    }

    public void HideOutOfCoinsDialog()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        OutOfCoinsDialog.SetActive(false);
    }

    /// <summary>
    /// Does not save PreviousWindow, so HideBuyGemConfirmation returns to the window saved before.
    /// For example, after ShowOutOfCoinsDialog that is the screen that was under that dialog.
    /// </summary>
    public void ShowBuyGemConfirmation()
    {
        GameInfo.CurrentWindow = Window.BuyGems;
        BuyGemsDialog.SetActive(true);
    }

    public void HideBuyGemConfirmation()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        BuyGemsDialog.SetActive(false);
    }

    /// <summary>
    /// HideExitConfirmationDialog reverses this by restoring the saved window.
    /// </summary>
    public void ShowExitConfirmationDialog()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.QuitConfirmation;
        ExitConfirmationDialog.SetActive(true);
    }

    public void HideExitConfirmationDialog()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        ExitConfirmationDialog.SetActive(false);
    }

    /// <summary>
    /// Closes any open options or preview panel first, so the shop is not stacked over them. If the
    /// character panel is open, HideCharacters and LoadMainMenu run first. The window values they
    /// write are then replaced by the caller's previousWindow and Window.Shop.
    /// </summary>
    public void ShowShop(Window previousWindow)
    {
        if (OptionsPanel.activeSelf)
            OptionsPanel.SetActive(false);

        if (LevelPanel.activeSelf)
            LevelPanel.SetActive(false);

        if (BossPanel.activeSelf)
            BossPanel.SetActive(false);

        if (EndlessPanel.activeSelf)
            EndlessPanel.SetActive(false);

        if (CharacterPanel.activeSelf)
        {
            HideCharacters();
            LoadMainMenu();
        }

        GameInfo.PreviousWindow = previousWindow;
        GameInfo.CurrentWindow = Window.Shop;

        // Calls Set(true) on each FrontMostHack under the active object named "Shop Button";
        // HideShop sets them back to false.
        foreach (var item in GameObject.Find("Shop Button").GetComponentsInChildren<FrontMostHack>())
        {
            item.Set(true);
        }
        ShopPanel.SetActive(true);
    }

    /// <summary>
    /// Level and boss previews also toggle their quick-shop shortcut; the endless preview does not.
    /// </summary>
    public void ShowLevelPreview()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.LevelPreview;
        LevelPanel.SetActive(true);
        CheckQuickShop(LevelPanel.transform);
    }

    public void ShowEndlessPreview()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.EndlessPreview;
        EndlessPanel.SetActive(true);
    }

    public void ShowBossPreview()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.BossPreview;
        BossPanel.SetActive(true);
        CheckQuickShop(BossPanel.transform);
    }

    /// <summary>
    /// A preview panel's "Quick Shop" child is visible only once
    /// PlayerProgression.ShopTutorialCompleted is true.
    /// </summary>
    private void CheckQuickShop(Transform target)
    {
        target.FindChild("Quick Shop").gameObject.SetActive(PlayerProgression.ShopTutorialCompleted);
    }

    public void HideBossPreview()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        BossPanel.SetActive(false);
    }

    public void HideLevelPreview()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        LevelPanel.SetActive(false);
    }

    public void HideEndlessPreview()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        EndlessPanel.SetActive(false);
    }

    public void HideShop()
    {
        foreach (var item in GameObject.Find("Shop Button").GetComponentsInChildren<FrontMostHack>())
        {
            item.Set(false);
        }
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        ShopPanel.SetActive(false);
    }

    /// <summary>
    /// Handles showing the correct juice count
    /// </summary>
    public void UpdateStats()
    {
        // Fuel
        if (!PlayerProgression.UnlimitedFuel)
        {
            // With unlimited fuel, the text, warning and bar are all skipped and keep whatever
            // they last showed.
            FuelContainer.transform.FindChild("Fuel Text").GetComponent<TextMesh>().text = BellariaUtils.GetFuelText();
            // The warning icon's FuelNotification runs only when fuel is below 1.
            if (PlayerProgression.Fuel < 1)
                FuelContainer.transform.FindChild("Fuel Icon").GetComponent<FuelNotification>().enabled = true;
            else
                FuelContainer.transform.FindChild("Fuel Icon").GetComponent<FuelNotification>().enabled = false;

            var fuelBar = FuelContainer.transform.FindChild("Fuel Progress Bar");
            // Bar width maps the fuel ratio onto an x-scale of 0 to 0.68. Mathf.Lerp clamps the
            // ratio, so 3 of 5 fuel gives 0.6 × 0.68 = 0.408, and fuel above the maximum stays at
            // 0.68. The float casts keep the division from truncating to 0.
            fuelBar.localScale = new Vector3(
                Mathf.Lerp(
                    0.0f, 0.68f, (float)PlayerProgression.Fuel / (float)PlayerProgression.MaxFuel
                    ),
                fuelBar.localScale.y,
                fuelBar.localScale.z
                );
        }

        CreditsText.text = PlayerProgression.Credits.ToString();
        PremiumCreditsText.text = PlayerProgression.PremiumCredits.ToString();


        var bar = StatsContainer.transform.FindChild("Progress Bar");
        var currentCharacter = GameInfo.CurrentCharacter;
        // The experience bar uses the same scheme on 0 to 0.36. ExpForUpgrade is read at
        // CurrentLevel - 1, so level 1 uses the first entry; 50 of 200 exp gives 0.25 × 0.36 =
        // 0.09.
        bar.localScale = new Vector3(
            Mathf.Lerp(
                0.0f, 0.36f, (float)currentCharacter.CurrentExp / (float)currentCharacter.ExpForUpgrade[currentCharacter.CurrentLevel - 1]
                ),
            bar.localScale.y,
            bar.localScale.z
            );
        StatsContainer.transform.FindChild("Level Text").GetComponent<TextMesh>().text = currentCharacter.CurrentLevel.ToString();

        // Each active ShopItem in the scene refreshes, so shop entries follow the new credit
        // totals.
        foreach (ShopItem item in GameObject.FindObjectsOfType(typeof(ShopItem)))
        {
            item.Refresh();
        }
    }

    /// <summary>
    /// Maps TuningTab.Car to "Tab 1" and TuningTab.FreakStuff to "Tab 3", each with its content
    /// object. The two Clear calls let this run again without Add throwing on existing keys.
    /// </summary>
    private void InitTuningTab()
    {
        TuningTabToObject.Clear();
        TuningTabToContent.Clear();

        TuningTabToObject.Add(TuningTab.Car, TuningTabContainer.transform.FindChild("Tab 1").gameObject);
        TuningTabToContent.Add(TuningTab.Car, TuningTabContainer.transform.FindChild("Tab 1 Content").gameObject);

        TuningTabToObject.Add(TuningTab.FreakStuff, TuningTabContainer.transform.FindChild("Tab 3").gameObject);
        TuningTabToContent.Add(TuningTab.FreakStuff, TuningTabContainer.transform.FindChild("Tab 3 Content").gameObject);
    }

    /// <summary>
    /// The choice is stored in GameInfo first because UpdateTuningTabs reads it from there.
    /// </summary>
    public void ChangeTuningTab(TuningTab tab)
    {
        GameInfo.CurrentTuningTab = tab;
        UpdateTuningTabs();
    }

    /// <summary>
    /// HideStatsWindow restores the window saved here.
    /// </summary>
    public void ShowStatsWindow()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Stats;
        StatsPanel.SetActive(true);
    }

    /// <summary>
    /// HideFuelWindow restores the window saved here.
    /// </summary>
    public void ShowFuelWindow()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Fuel;
        FuelPanel.SetActive(true);
    }

    public void HideFuelWindow()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        FuelPanel.SetActive(false);
    }

    public void HideStatsWindow()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        StatsPanel.SetActive(false);
        // The shop tutorial starts from LoadMainMenu, which both callers run next (a second copy here
        // stayed on screen at its first step).
    }

    public void UpdateProgression()
    {
    }

    /// <summary>
    /// StatsDialog has to be active in the scene, since FindObjectOfType only finds active objects.
    /// </summary>
    public void ShowAchievementsTab()
    {
        var dialog = FindObjectOfType<StatsDialog>();
        dialog.SwitchTab(StatsTab.Achievements);
    }

    public void ShowStatsTab()
    {
        var dialog = FindObjectOfType<StatsDialog>();
        dialog.SwitchTab(StatsTab.Stats);
    }

    /// <summary>
    /// The message key is written before the mask is toggled, including when the mask is being
    /// hidden.
    /// </summary>
    public void SetLoadingMask(bool value, string messageKey = "Facebook.Processing")
    {
        LoadingMask.transform.FindChild("Text").GetComponent<Translatable>().Key = messageKey;
        LoadingMask.SetActive(value);
    }

    /// <summary>
    /// Same as the overload above, then sets MenuLoadingMask.Timeout. The timeout is written even
    /// when value is false.
    /// </summary>
    public void SetLoadingMask(bool value, float timeout, string messageKey = "Facebook.Processing")
    {
        LoadingMask.transform.FindChild("Text").GetComponent<Translatable>().Key = messageKey;
        LoadingMask.SetActive(value);
        LoadingMask.GetComponent<MenuLoadingMask>().Timeout = timeout;
    }

    //	 ###### Updates #######

    /// <summary>
    /// Check which buttons must be front most and which must be backmost
    /// </summary>
    /// 
    private void UpdateTuningTabs()
    {
        // Exactly one tab, the one matching GameInfo.CurrentTuningTab, ends up in front; every
        // other tab is sent back with its content hidden.
        foreach (var id in TuningTabToObject)
        {
            var front = GameInfo.CurrentTuningTab == id.Key;
            setTuningTab(id.Value, front, TuningTabToContent[id.Key]);
        }
        // The scroll view is refreshed only for non-Car tabs, after their content has just been
        // activated.
        if (GameInfo.CurrentTuningTab != TuningTab.Car)
            TuningPanel.GetComponentInChildren<VerticalScroll>().refreshScrollview();
    }

    /// <summary>
    /// Sets the tab to a front state or to backstate
    /// Front state enables visibility of the tab's content
    /// </summary>
    /// <param name="tab">Tab to operate on</param>
    /// <param name="front">If true, moves to the front and enables visibility</param>
    private void setTuningTab(GameObject tab, bool front, GameObject content)
    {
        // The front tab gets z = -1 and ExtraIcons[5]; back tabs get z = 0.1 and ExtraIcons[4].
        // The x and y positions are kept.
        if (front)
        {
            tab.transform.localPosition = new Vector3(tab.transform.localPosition.x, tab.transform.localPosition.y, -1f);
            tab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[5];
            content.SetActive(true);
        }
        else
        {
            tab.transform.localPosition = new Vector3(tab.transform.localPosition.x, tab.transform.localPosition.y, 0.1f);
            tab.GetComponent<SpriteRenderer>().sprite = ExtraIcons[4];
            content.SetActive(false);
        }
    }

    /// <summary>
    /// Records the tab in GameInfo and then has the compose panel show it.
    /// </summary>
    public void ChangeComposeTabs(ComposeTab tab)
    {
        GameInfo.CurrentComposeTab = tab;
        this.composePanel.Showtab(tab);
    }

    private void ShowNotification()
    {
    }

    private void OnApplicationFocus(bool focusStatus)
    {
    }

    // Sharing
    public void HideShareWindow(GameObject dialog)
    {
        // SetActive(false) hides the dialog at once, because Destroy only removes the object at
        // the end of the frame.
        dialog.SetActive(false);
        Destroy(dialog);
    }

    // Events
    public void HideEventWindow()
    {
        // Returns to the window that ShowEventWindow saved.
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        EventPanel.SetActive(false);
    }

    public void ShowEventWindow()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Events;
        EventPanel.SetActive(true);
    }

    #region MainMenu

    public void HideMainMenu()
    {
        // Records the main menu as previous and leaves CurrentWindow for the next load, as FadeOut
        // relies on.
        GameInfo.PreviousWindow = Window.MainMenu;
        MainMenuPanel.SetActive(false);
    }

    public void LoadMainMenu()
    {
        // Rebuilds the hub on every call, so it can be used both on first entry and on return from
        // any screen.
        MainMenuPanel.SetActive(true);

        if (!BottomBar.activeSelf)
            BottomBar.SetActive(true);

        if (PreviousButton.activeSelf)
            PreviousButton.SetActive(false);

        if (!NextButton.activeSelf)
            NextButton.SetActive(true);

        if (ExtraButton.activeSelf)
            ExtraButton.SetActive(false);

        if (!Background.activeSelf)
            Background.SetActive(true);

        // Texts here go through Translatable.SetText with keys, while LoadGarage and LoadTuning
        // write translated strings straight into TextMesh.
        BottomBar.transform.FindChild("Previous Button/Previous Text").GetComponent<Translatable>().SetText("Common.Previous");
        BottomBar.transform.FindChild("Next Button/Next Text").GetComponent<Translatable>().SetText("UI.ContinueToMap");
        BottomBar.transform.FindChild("Next Button/Next Icon Sprite").GetComponent<SpriteRenderer>().sprite = ExtraIcons[1];

        //Todt animation
        AnimatorStateInfo todtSatate = Background.transform.FindChild("Jean Todt/Base").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        // Starts the button's animator state, given by state hash on layer 0, at the background
        // animator's current normalized time. This keeps the two animations in phase.
        MainMenuPanel.transform.FindChild("Events_BUTTON/Events_button").GetComponent<Animator>()
                     .Play(-544414380, 0, todtSatate.normalizedTime);

        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.MainMenu;

        //chcek tips
        checkMainMenuTips();

        // The car preview is skipped when no vehicle is selected, and the cached previews stay as
        // they were.
        if (GameInfo.CurrentVehicle != null)
        {
            // remove old car
            foreach (var pair in menuVechicle)
            {
                // Every cached preview is hidden first, so only the current type's preview shows
                // afterwards.
                pair.Value.SetActive(false);
            }

            // load current car
            Vehicle currentType = GameInfo.CurrentVehicle.Type;
            // The first visit with a vehicle type instantiates its MenuPath prefab from Resources
            // under "Car_position"; later visits reuse the cached object.
            if (!menuVechicle.ContainsKey(currentType))
            {
                var newCar = Instantiate(Resources.Load(GameInfo.CurrentVehicle.MenuPath)) as GameObject;
                newCar.transform.parent = MainMenuPanel.transform.FindChild("Car_position");
                newCar.transform.position = MainMenuPanel.transform.FindChild("Car_position").position;
                menuVechicle.Add(currentType, newCar);
            }
            GameObject car = menuVechicle[currentType];
            car.SetActive(true);
            // Parts are reapplied on every load, so upgrades bought since the car was cached show
            // on it.
            car.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
        }

        // load character
        for (int i = 0; i < MainMenuPanel.transform.FindChild("Character Holder").childCount; i++)
        {
            // Character Holder children are matched to characters by index. Child i is shown and
            // moved to "character_position" when i equals (int)CurrentCharacter.ID, so ID 2 shows
            // the third child; all other children are hidden.
            GameObject character = MainMenuPanel.transform.FindChild("Character Holder").GetChild(i).gameObject;
            if (i == (int)GameInfo.CurrentCharacter.ID)
            {
                character.transform.position = MainMenuPanel.transform.FindChild("character_position").position;
                character.SetActive(true);
            }
            else
            {
                character.SetActive(false);
            }
        }

        // The pack is shown once, on the first load after the prologue. Showing it turns off the
        // notice and sign-in prompts, so they do not pile up on top of the reward dialog.
        if (GameInfo.NaivePack)
        {
            GameInfo.NaivePack = false;
            StatsCounter_Menu.instance.AddCharacterCount();
            ShowRewardDialog(GameInfo.NaivePackRewards);
            GameInfo.ShowNotice = false;
            GameInfo.ShowSignin = false;
        }

        // Only the first pending entry runs per call: the four tutorials in order, then the
        // notice, then the buy-coins gift pack, and last the sign-in panel. Each prompt flag is
        // cleared before its prompt is shown, so it appears once.
        if (PlayerProgression.CharacterTutorialCompleted == false)
        {
            // The tutorial prefab is instantiated from Resources before its manager's Instance is
            // used on the next line.
            Instantiate(Resources.Load("Tutorial/CharacterTutorial"));
            BaseTutorialManager<TutorialCharacterManager>.Instance.ShowTutorial();
        }
        else if (PlayerProgression.ComposeTutorialCompleted == false)
        {
            Instantiate(Resources.Load("Tutorial/ComposeTutorial"));
            BaseTutorialManager<TutorialComposeManager>.Instance.ShowTutorial();
        }
        else if (PlayerProgression.AchievementTutorialCompleted == false)
        {
            Instantiate(Resources.Load("Tutorial/AchievementTutorial"));
            BaseTutorialManager<TutorialAchievementManager>.Instance.ShowTutorial();
        }
        else if (PlayerProgression.ShopTutorialCompleted == false)
        {
            Instantiate(Resources.Load("Tutorial/ShopTutorial"));
            BaseTutorialManager<TutorialShopManager>.Instance.ShowTutorial();
        }
        else if (GameInfo.ShowNotice)
        {
            GameInfo.ShowNotice = false;
            showNoticeDialog();
        }
        else if (GameInfo.showBuyCoins)
        {
            GameInfo.showBuyCoins = false;
            // The buy-coins prompt opens gift pack id 0.
            ShowGiftPack(0);
        }
        else if (SigninPanel.GetComponent<SigninPanel>().CanSignin() && GameInfo.ShowSignin)
        {
            GameInfo.ShowSignin = false;
            ShowSigninPanel();
        }
    }
    /// <summary>
    /// Each tip badge mirrors one check: sign-in available, an upgrade for the current vehicle,
    /// CanComposeVehicle on the player's vehicle parts, and unclaimed achievements.
    /// </summary>
    public void checkMainMenuTips()
    {
        if (SigninPanel.GetComponent<SigninPanel>().CanSignin())
        {
            MainMenuPanel.transform.FindChild ("Top Left Container/Sign In Button/Tip_CanSignIn").gameObject.SetActive (true);
        }
        else
        {
            MainMenuPanel.transform.FindChild ("Top Left Container/Sign In Button/Tip_CanSignIn").gameObject.SetActive (false);
        }
        //garage
        if (Shop.CanUpgrade (GameInfo.CurrentVehicle)) {
            MainMenuPanel.transform.FindChild ("Garage Button/Tip_Upgrade").gameObject.SetActive (true);
        } else {
            MainMenuPanel.transform.FindChild ("Garage Button/Tip_Upgrade").gameObject.SetActive (false);
        }
        if (BellariaUtils.CanComposeVehicle (PlayerProgression.VehicleParts)) {
            MainMenuPanel.transform.FindChild ("Compose Button/Tip_Compose").gameObject.SetActive (true);
        } else {
            MainMenuPanel.transform.FindChild ("Compose Button/Tip_Compose").gameObject.SetActive (false);
        }
        if (AchievementManager.IsUnreclaimedAchievements == true)
        {
            MainMenuPanel.transform.FindChild("Top Left Container/Achievement Icon/Tip_Achievement").gameObject.SetActive(true);
        }
        else
        {
            MainMenuPanel.transform.FindChild("Top Left Container/Achievement Icon/Tip_Achievement").gameObject.SetActive(false);
        }
    }
    public void ShowNewAchievement()
    {
        // Both title and body are translated before being passed to the notification box.
        notificationBox.ShowNotification(Translatable.GetTranslation("UI.Achievement"), Translatable.GetTranslation("UI.AchievementUnlocked"));
    }

    /// <summary>
    /// One dialog serves two messages: the purchase failure by default, or the
    /// "UI.LotteryOutOfTime" text when showIapFail is false.
    /// </summary>
    public void ShowFailedDialog(bool showIapFail = true)
    {
        if (showIapFail)
        {
            string text = Translatable.GetTranslation("UI.PurchaseFailedTips");
            PurchaseFailedDialog.transform.FindChild("Buy Description Text").GetComponent<Translatable>().SetText(text);
        }
        else
        {
            string text = Translatable.GetTranslation("UI.LotteryOutOfTime");
            PurchaseFailedDialog.transform.FindChild("Buy Description Text").GetComponent<Translatable>().SetText(text);
        }

        PurchaseFailedDialog.SetActive(true);
    }

    public void HidePurchaseFailedDialog()
    {
        PurchaseFailedDialog.SetActive(false);
    }

    public void ShowRewardDialog(List<SignReward> rewards)
    {
        // Setup runs before activation, so the dialog opens with its rewards already filled in.
        this.RewardDialog.GetComponent<RewardDialog>().Setup(rewards);
        this.RewardDialog.SetActive(true);
    }

    public void HideRewardDialog()
    {
        this.RewardDialog.SetActive(false);
    }

    /// <summary>
    /// Sets CurrentWindow without saving the previous one; hideCurtainOptions returns to
    /// Window.Start directly.
    /// </summary>
    public void showCurtainOptions()
    {
        GameInfo.CurrentWindow = Window.CurtainOption;
        GameObject CurtainOption = CurtainPanel.instance.OptionPanel;
        CurtainOption.SetActive(true);

        if (GameInfo.SFXEnabled)
            CurtainOption.transform.FindChild("Options Container/SFX Button/SFX Sprite/Disabled")
                              .GetComponent<SpriteRenderer>().enabled = false;

        if (GameInfo.MusicEnabled)
            CurtainOption.transform.FindChild("Options Container/Music Button/Music Sprite/Disabled")
                              .GetComponent<SpriteRenderer>().enabled = false;
    }

    public void hideCurtainOptions()
    {
        GameInfo.CurrentWindow = Window.Start;
        CurtainPanel.instance.OptionPanel.SetActive(false);
    }

    public void showNoticeDialog()
    {
        NoticeDialog.SetActive(true);
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.Notice;
    }

    public void hideNoticeDialog()
    {
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        GameInfo.PreviousWindow = Window.Notice;
        NoticeDialog.SetActive(false);
    }


    public void ShowCanClaimEventAmount(int amount)
    {
        // The badge shows only for positive amounts; zero or a negative count hides it.
        if (amount > 0)
        {
            CanClaimEventAmount.text = amount.ToString();
            CanClaimEventAmount.gameObject.SetActive(true);
        }
        else
        {
            CanClaimEventAmount.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Compose confirmation: the RandomVehicle placeholder is shown instead of a model, with the
    /// compose header and title keys.
    /// </summary>
    public void ShowConfirmDialog(Enums.VehicleLevel level, int Gem, int Coin)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.ConfirmDialog;

        Transform itemposition = ConfirmDialog.transform.FindChild("Item position");


        // Only child 0 is destroyed. Each call adds at most one child, so this clears the previous
        // preview. Destroy takes effect at the end of the frame.
        if (itemposition.childCount > 0)
        {
            Destroy(itemposition.GetChild(0).gameObject);
        }

        // "" + Gem turns the integer into its text form for the TextMesh.
        ConfirmDialog.transform.FindChild("GEM/text").GetComponent<TextMesh>().text = "" + Gem;
        ConfirmDialog.transform.FindChild("COIN/text").GetComponent<TextMesh>().text = "" + Coin;

        ConfirmDialog.transform.FindChild("Header Text").GetComponent<Translatable>().SetText("Confirm.ComposeHead");

        ConfirmDialog.transform.FindChild("Title Text").GetComponent<Translatable>().SetText("UI.Compose");

        ConfirmDialog.transform.FindChild("RandomVehicle").gameObject.SetActive(true);

        ConfirmDialog.SetActive(true);
    }

    /// <summary>
    /// Disturb confirmation: when a vehicle is given, its menu prefab is placed at the item
    /// position at 0.75 of its own scale, with its current parts. When vehicle is null, no model is
    /// shown.
    /// </summary>
    public void ShowConfirmDialog(FreakData.Vehicle vehicle, int Gem, int Coin)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.ConfirmDialog;

        Transform itemposition = ConfirmDialog.transform.FindChild("Item position");


        if (itemposition.childCount > 0)
        {
            Destroy(itemposition.GetChild(0).gameObject);
        }

        if (vehicle != null)
        {
            GameObject car;
            car = Instantiate(Resources.Load(vehicle.MenuPath)) as GameObject;
            car.transform.parent = itemposition;

            car.transform.localPosition = Vector3.zero;
            car.transform.localScale = car.transform.localScale * 0.75f;
            car.SetActive(true);
            car.GetComponent<UpgradeGraphics>().UpdateParts(vehicle);
        }

        ConfirmDialog.transform.FindChild("GEM/text").GetComponent<TextMesh>().text = "" + Gem;
        ConfirmDialog.transform.FindChild("COIN/text").GetComponent<TextMesh>().text = "" + Coin;

        ConfirmDialog.transform.FindChild("Header Text").GetComponent<Translatable>().SetText("Confirm.DisturbHead");

        ConfirmDialog.transform.FindChild("Title Text").GetComponent<Translatable>().SetText("UI.Disturb");

        ConfirmDialog.transform.FindChild("RandomVehicle").gameObject.SetActive(false);

        ConfirmDialog.SetActive(true);
    }

    public void HideConfirmDialog()
    {

        // CurrentWindow is restored before PreviousWindow is overwritten with ConfirmDialog;
        // swapping these two lines would make the dialog return to itself.
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        GameInfo.PreviousWindow = Window.ConfirmDialog;
        ConfirmDialog.SetActive(false);
    }

    /// <summary>
    /// Shows the success panel with the new vehicle's model, name and description. Both the front
    /// texts and the "_back" copies are set.
    /// </summary>
    public void ShowComposeSuccess(FreakData.Vehicle vehicle)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.ComposeResult;

        Transform itemposition = ResultDialog.transform.FindChild("successPanel/vehiclePoint");


        if (itemposition.childCount > 0)
        {
            Destroy(itemposition.GetChild(0).gameObject);
        }


        GameObject car;
        car = Instantiate(Resources.Load(vehicle.MenuPath)) as GameObject;
        car.transform.parent = itemposition;
        car.transform.localPosition = Vector3.zero;
        car.SetActive(true);

        car.GetComponent<UpgradeGraphics>().UpdateParts(vehicle);

        ResultDialog.transform.FindChild("successPanel").gameObject.SetActive(true);
        ResultDialog.transform.FindChild("failPanel").gameObject.SetActive(false);

        ResultDialog.transform.FindChild("successPanel/NameText").GetComponent<Translatable>().SetText(vehicle.Name);
        ResultDialog.transform.FindChild("successPanel/DescriptionText").GetComponent<Translatable>().SetText(vehicle.Description);
        ResultDialog.transform.FindChild("successPanel/NameText_back").GetComponent<Translatable>().SetText(vehicle.Name);
        ResultDialog.transform.FindChild("successPanel/DescriptionText_back").GetComponent<Translatable>().SetText(vehicle.Description);

        // The close button's y position depends on the panel: -3.42 on success and -1.63 on
        // failure.
        ResultDialog.transform.FindChild("Close Button").localPosition = new Vector3(0, -3.42f, -5);
        ResultDialog.SetActive(true);
    }

    public void ShowComposeFail(string text)
    {
        ResultDialog.transform.FindChild("successPanel").gameObject.SetActive(false);
        ResultDialog.transform.FindChild("failPanel").gameObject.SetActive(true);

        Translatable resultText = ResultDialog.transform.FindChild("failPanel/result_Text").GetComponent<Translatable>();
        // The argument is a key suffix, so "X" looks up "Confirm.X".
        resultText.SetText("Confirm." + text);

        ResultDialog.transform.FindChild("Close Button").localPosition = new Vector3(0, -1.63f, -5);

        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.ComposeResult;
        ResultDialog.SetActive(true);
    }

    public void HideComposeResult()
    {
        // Same order rule as HideConfirmDialog: CurrentWindow is restored first, then
        // PreviousWindow is overwritten.
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        GameInfo.PreviousWindow = Window.ComposeResult;
        ResultDialog.SetActive(false);
    }

    public void ShowGiftPack(int packID)
    {
        // Returns without showing anything when GameInfo.tryGetPackage finds no package for this
        // id.
        PurchaseItem GiftPackage = GameInfo.tryGetPackage(packID);
        if (GiftPackage == null)
            return;

        // For example, packID 2 gives "packages/giftpack_2", and that child must exist under the
        // dialog.
        string path = "packages/giftpack_" + packID;
        GameObject package = GiftPackDialog.transform.FindChild(path).gameObject;
        package.SetActive(true);

        package.transform.GetChild(0).gameObject.SetActive(GameInfo.buy_white);
        package.transform.GetChild(1).gameObject.SetActive(!GameInfo.buy_white);
        SpriteRenderer spriteRenderer = GiftPackDialog.transform.FindChild("titleSlot/title").GetComponent<SpriteRenderer>();
        // Titles are not in id order: id 0 uses packageTitles[2], id 1 uses [0], id 3 uses [5] or
        // [0] depending on buy_white, and ids that aren't listed use [1].
        switch (packID)
        {
            case 0:
                spriteRenderer.sprite = packageTitles[2]; break;
            case 1:
                spriteRenderer.sprite = packageTitles[0]; break;
            case 5:
                spriteRenderer.sprite = packageTitles[6]; break;
            case 2:
                spriteRenderer.sprite = packageTitles[4]; break;
            case 3:
                if (GameInfo.buy_white)
                {
                    spriteRenderer.sprite = packageTitles[5];
                }
                else
                {
                    spriteRenderer.sprite = packageTitles[0];
                }
                break;
            case 4:
                spriteRenderer.sprite = packageTitles[3]; break;
            default:
                spriteRenderer.sprite = packageTitles[1]; break;
        }

        // buy_white selects tip_0 with "Tip.Purchase0"; otherwise tip_1 is used with
        // "Tip.Purchase2". Both get the package price as their argument, and the package's
        // text_buy_0 and text_buy_1 follow the same choice.
        if (GameInfo.buy_white)
        {
            string tipKey = "Tip.Purchase0";
            string tips = Translatable.GetTranslation(tipKey, GiftPackage.Price.ToString());
            GiftPackDialog.transform.FindChild("tip_0").GetComponent<Translatable>().SetText(tips);
            GiftPackDialog.transform.FindChild("tip_0").gameObject.SetActive(true);
            GiftPackDialog.transform.FindChild("tip_1").gameObject.SetActive(false);
            package.transform.FindChild("text_buy_0").gameObject.SetActive(true);
            package.transform.FindChild("text_buy_1").gameObject.SetActive(false);
        }
        else
        {
            string tipKey = "Tip.Purchase2";
            string tips = Translatable.GetTranslation(tipKey, GiftPackage.Price.ToString());
            GiftPackDialog.transform.FindChild("tip_1").GetComponent<Translatable>().SetText(tips);
            GiftPackDialog.transform.FindChild("tip_1").gameObject.SetActive(true);
            GiftPackDialog.transform.FindChild("tip_0").gameObject.SetActive(false);
            package.transform.FindChild("text_buy_0").gameObject.SetActive(false);
            package.transform.FindChild("text_buy_1").gameObject.SetActive(true);
        }

        GiftPackDialog.SetActive(true);

    }

    /// <summary>
    /// Turns off every package child, so the next ShowGiftPack shows only the one it activates.
    /// </summary>
    public void HideGiftPack()
    {
        Transform packages = GiftPackDialog.transform.FindChild("packages");
        for (int i = 0; i < packages.childCount; i++)
        {
            packages.GetChild(i).gameObject.SetActive(false);
        }

        GiftPackDialog.SetActive(false);
    }

    /// <summary>
    /// Opens the compose panel on the Compose tab after saving the current window.
    /// </summary>
    public void ShowComposePanel()
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.ComposeDialog;
        composePanel.Showtab(ComposeTab.Compose);
    }

    public void HideComposePanel()
    {
        // Goes straight back to the main menu instead of restoring the saved window.
        GameInfo.CurrentWindow = Window.MainMenu;
        GameInfo.PreviousWindow = Window.ComposeDialog;
        this.composePanel.gameObject.SetActive(false);
    }

    public void ShowLotteryPanel(bool canLottery_COIN)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.LotteryDialog;

        // The coin button is tinted white when a coin spin is allowed and gray otherwise.
        if (canLottery_COIN == true)
            LotteryDialog.transform.FindChild("coin_button/button/button_green").GetComponent<SpriteRenderer>().color = Color.white;
        else
            LotteryDialog.transform.FindChild("coin_button/button/button_green").GetComponent<SpriteRenderer>().color = Color.gray;

        // Shows remaining spins out of 10, so SpinCount 3 gives "7/10".
        string lotteryTime = (10 - PlayerProgression.SpinCount).ToString() + "/10";
        LotteryDialog.transform.FindChild("coin_button/lotteryTimeText").GetComponent<TextMesh>().text = lotteryTime;
        LotteryDialog.SetActive(true);
    }
    /// <summary>
    /// Makes the same two updates as ShowLotteryPanel, without window bookkeeping or activation.
    /// </summary>
    public void RefreshLotteryPanel(bool canLottery_COIN)
    {
        if (canLottery_COIN == true)
            LotteryDialog.transform.FindChild("coin_button/button/button_green").GetComponent<SpriteRenderer>().color = Color.white;
        else
            LotteryDialog.transform.FindChild("coin_button/button/button_green").GetComponent<SpriteRenderer>().color = Color.gray;

        string lotteryTime = (10 - PlayerProgression.SpinCount).ToString() + "/10";
        LotteryDialog.transform.FindChild("coin_button/lotteryTimeText").GetComponent<TextMesh>().text = lotteryTime;
    }

    public void HideLotteryPanel()
    {
        // Goes straight back to the main menu, like HideComposePanel.
        GameInfo.CurrentWindow = Window.MainMenu;
        GameInfo.PreviousWindow = Window.LotteryDialog;
        this.LotteryDialog.SetActive(false);
    }
    public void ShowLotteryReward(VehiclePart part)
    {
        //creat
        GameObject NewTarget = checkAndCreateNewRewardTarget();
        // A single reward is copied from the dialog's "cell" template into a fresh holder at 1.5
        // scale. It is named "changeItem" so that PlayRewardPanelParticle can find its icon.
        GameObject itemCell = LotteryRewardsDialog.transform.FindChild("cell").gameObject;
        //set parent 
        var newObj = Instantiate(itemCell) as GameObject;
        newObj.transform.parent = NewTarget.transform;
        //set place
        newObj.transform.localPosition = new Vector3(0.0f, 0.75f, -1.5f);
        newObj.transform.localScale = 1.5f * Vector3.one;
        //set item
        newObj.GetComponent<VehiclePartItem>().setItem(part);
        //set name
        newObj.name = "changeItem";
        //text
        string decorationContent = Translatable.GetTranslation("Common." + part.partLevel);
        // The reward text joins the level text and the part name, then formats them into
        // "Lottery.RewardText".
        decorationContent += Translatable.GetTranslation("Compose.partCode_" + part.partCode);
        string text = Translatable.GetTranslation("Lottery.RewardText", decorationContent);
        LotteryRewardsDialog.transform.FindChild("rewardText").GetComponent<Translatable>().SetText(text);
        // With waitABit false, there is no extra pause before the icon pop.
        ShowLotteryRewardPanel(false);
    }
    public void ShowLotteryRewards(List<VehiclePart> parts)
    {
        //creat
        GameObject NewTarget = checkAndCreateNewRewardTarget();
        GameObject itemCell = LotteryRewardsDialog.transform.FindChild("cell").gameObject;
        for (int i = 0; i < parts.Count; i++)
        {
            VehiclePart part = parts[i];
            //set parent 
            var newObj = Instantiate(itemCell) as GameObject;
            newObj.transform.parent = NewTarget.transform;
            //set place
            float x = (i % 5) * 2 - 4;
            float y = 1.8f - (i / 5) * 1.9f;
            newObj.transform.localPosition = new Vector3(x, y, -1.5f);
            newObj.transform.localScale = 1.2f * Vector3.one;
            //set item
            newObj.GetComponent<VehiclePartItem>().setItem(part);
            // Level_S parts are named "changeItem" and write the reward text. When there are
            // several, each later one overwrites the text.
            if (part.partLevel == Enums.VehicleLevel.Level_S)
            {
                //set name
                newObj.name = "changeItem";
                //text
                string decorationContent = Translatable.GetTranslation("Common." + part.partLevel);
                decorationContent += Translatable.GetTranslation("Compose.partCode_" + part.partCode);
                string text = Translatable.GetTranslation("Lottery.RewardText", decorationContent);
                LotteryRewardsDialog.transform.FindChild("rewardText").GetComponent<Translatable>().SetText(text);
            }
        }
        ShowLotteryRewardPanel(true);

    }
    /// <summary>
    /// Each call replaces the reward holder. Destroy waits until the end of the frame, so the old
    /// holder is renamed first; otherwise FindChild("newTarget") in PlayRewardPanelParticle, which
    /// starts in this same frame, could return the old holder. The new holder's transform gets its
    /// parent, position and scale through the object initializer.
    /// </summary>
    GameObject checkAndCreateNewRewardTarget()
    {
        //check exit
        if (LotteryRewardsDialog.transform.FindChild("newTarget") != null)
        {
            GameObject oldTarget = LotteryRewardsDialog.transform.FindChild("newTarget").gameObject;
            oldTarget.name = "Destory";
            Destroy(oldTarget);
        }
        //creat
        return new GameObject("newTarget")
        {
            transform =
			{
				parent = LotteryRewardsDialog.transform, localPosition = Vector3.zero, localScale = Vector3.one
			}
        };
    }

    void ShowLotteryRewardPanel(bool waitABit)
    {
        GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        GameInfo.CurrentWindow = Window.LotteryRewardDialog;
        // The dialog is activated before the coroutine starts. StartCoroutine runs the coroutine
        // up to its first yield at once, so items and text are hidden in this same frame.
        LotteryRewardsDialog.SetActive(true);

        StartCoroutine(PlayRewardPanelParticle(waitABit));
    }

    /// <summary>
    /// Sequence: hide the items and text, play the particle, wait 0.5 s, show the items, wait an
    /// optional 0.3 s, pop the "changeItem" icon, play the sound, wait 0.3 s, then show the text.
    /// </summary>
    IEnumerator PlayRewardPanelParticle(bool waitABit)
    {
        GameObject newTarget = LotteryRewardsDialog.transform.FindChild("newTarget").gameObject;
        GameObject rewardText = LotteryRewardsDialog.transform.FindChild("rewardText").gameObject;

        newTarget.SetActive(false);
        rewardText.SetActive(false);

        LotteryRewardsDialog.transform.FindChild("OpenParticle").GetComponent<ParticleSystem>().Play(true);
        yield return new WaitForSeconds(0.5f);

        newTarget.SetActive(true);
        if (waitABit)
            yield return new WaitForSeconds(0.3f);

        var changeItem = newTarget.transform.FindChild("changeItem/Item/Icon");
        float normalScale = changeItem.localScale.x;
        float maxScale = changeItem.localScale.x * 2;
        // The pop starts at 0.8 of normal scale and grows by 3 units per second up to twice
        // normal, then shrinks back. With normal scale 1, it goes from 0.8 to 2 in about 0.4 s and
        // back to 1 in about 0.33 s.
        changeItem.transform.localScale = changeItem.transform.localScale * 0.8f;
        while (changeItem.transform.localScale.x < maxScale)
        {
            changeItem.transform.localScale += Time.deltaTime * 3 * Vector3.one;
            yield return new WaitForEndOfFrame();
        }

        MenuSoundManager.instance.PlayVictoryStar();

        // Shrinking stops once the scale reaches normal or below, so the last frame's step can
        // leave the icon slightly under its starting size.
        while (changeItem.transform.localScale.x > normalScale)
        {
            changeItem.transform.localScale -= Time.deltaTime * 3 * Vector3.one;
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.3f);

        rewardText.SetActive(true);


    }

    public void HideLotteryRewardPanel()
    {
        // Same order rule as HideConfirmDialog: CurrentWindow is restored before PreviousWindow
        // records this dialog.
        GameInfo.CurrentWindow = GameInfo.PreviousWindow;
        GameInfo.PreviousWindow = Window.LotteryRewardDialog;
        this.LotteryRewardsDialog.SetActive(false);
    }

    #endregion
}
