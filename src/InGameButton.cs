/*
 * Turns a sprite-and-collider object into an in-game button with press feedback, drag-to-scroll
 * detection and tag-based dispatch. Mouse events squash the sprite vertically and fade its color
 * while pressed. Update watches the first touch and, once it moves far enough, sets
 * GameEvents.IsScrolling so the release does not count as a click. On release as a button, the
 * collider's tag (and for close buttons the parent's tag) selects a GameEvents handler, after
 * which a UI sound plays and drag state is reset.
 */
using SmartLocalization;
using System;
using UnityEngine;

public class InGameButton : MonoBehaviour
{
    private static InGameButton _instance;

    public static InGameButton instance
    {
        get
        {
            // Lazy lookup that caches whichever InGameButton FindObjectOfType returns, or stays
            // null when the scene has none.
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<InGameButton>();
            return _instance;
        }
    }

    public GameObject ButtonSpriteObject;
    public bool Selected;
    public bool Scrollable;
    public int Parameter;
    public bool Rescale = true;
    public bool Recolor = true;

    private bool _disabled = false;
    /// <summary>
    /// Setting this turns the collider off or on, so a disabled button stops getting mouse events,
    /// and tints the first SpriteRenderer found on the object or its children with the fade color
    /// or restores white.
    /// </summary>
    public bool Disabled
    {
        get
        {
            return _disabled;
        }
        set
        {
            _disabled = value;
            BoxCollider2D box = this.gameObject.GetComponent<BoxCollider2D>();
            if (box != null)
            {
                box.enabled = !value;
            }
            SpriteRenderer sprite = this.gameObject.GetComponentInChildren<SpriteRenderer>();
            if (value)
            {
                if (sprite != null)
                {
                    sprite.color = Constants.FADE_COLOR;
                }
            }
            else if (sprite != null)
            {
                this.gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
            }
        }
    }

    public bool ButtonsDisabled { get; set; }
    private bool isDragging;
    private Vector3 originalSize;
    private Vector3 currentSize;
    private Vector2 originalPosition;
    private Vector2 newPosition;
    private GameObject pressedButton;
    private Vector2 dragStart;
    private Enums.ScrollDirection ScrollDirection;
    private float distanceScrolled;
    private Camera gui_camera;

    private void Start()
    {
        // Falls back to the first child SpriteRenderer. If there is none, a GameObject with a
        // blank SpriteRenderer is created so later scale and colour changes have a target.
        if (ButtonSpriteObject == null)
        {
            SpriteRenderer sprite = this.gameObject.GetComponentInChildren<SpriteRenderer>();
            if (sprite != null)
                ButtonSpriteObject = sprite.gameObject;
        }

        if (ButtonSpriteObject == null)
        {
            ButtonSpriteObject = new GameObject();
            ButtonSpriteObject.AddComponent<SpriteRenderer>();
        }

        // The scale at start is the rest size that press feedback shrinks from and release
        // restores.
        originalSize = ButtonSpriteObject.transform.localScale;
        gui_camera = GameObject.Find("GUI Camera").GetComponent<Camera>();
    }

    private void Update()
    {
        // Only the first touch is followed, and only while a press begun in OnMouseDown is still
        // being tracked.
        if (Scrollable && isDragging && Input.touchCount > 0)
        {
            Vector2 touch_position = Input.GetTouch(0).position;

            GameEvents.MouseWP = gui_camera.ScreenToWorldPoint(touch_position);
            // Any direction other than Vertical measures along x.
            if (ScrollDirection == Enums.ScrollDirection.Horizontal)
                distanceScrolled = GameEvents.MouseWP.x - dragStart.x;
            else if (ScrollDirection == Enums.ScrollDirection.Vertical)
                distanceScrolled = GameEvents.MouseWP.y - dragStart.y;
            else
                distanceScrolled = GameEvents.MouseWP.x - dragStart.x;

            GameEvents.OldMouseWP = GameEvents.MouseWP;

            // Beyond 0.075 world units the press becomes a scroll: tracking stops, and IsScrolling
            // makes OnMouseUpAsButton skip its action.
            if (Mathf.Abs(distanceScrolled) > 0.075f)
            {
                isDragging = false;
                GameEvents.IsScrolling = true;
            }
        }
        // Reapplied every frame so the faded look survives anything else that recolors the sprite.
        if(Disabled)
        {
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }

    private void OnMouseDown()
    {
        GameEvents.instance.PressedButton = this.gameObject;
        dragStart = gui_camera.ScreenToWorldPoint(Input.mousePosition);

        GameEvents.MouseWP = dragStart;
        isDragging = true;

        // A press shrinks only the height to 80 percent: a rest scale of (1, 1, 1) becomes (1,
        // 0.8, 1).
        currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
        currentSize.y *= .8f;
        if (Rescale)
            ButtonSpriteObject.transform.localScale = currentSize;

        if(Recolor)
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
    }

    private void OnMouseUp()
    {
        Reset();

        GameEvents.OldMouseWP = GameEvents.MouseWP;
        GameEvents.instance.PressedButton = null;

        if (Rescale)
            ButtonSpriteObject.transform.localScale = originalSize;

        if(Recolor)
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
    }

    private void OnMouseEnter()
    {
        // Re-applies the pressed look when the pointer returns onto the button it pressed;
        // OnMouseExit resets currentSize to originalSize, which is what this check looks for.
        // originalSize is re-read from the current scale here.
        if (isDragging && GameEvents.instance.PressedButton == this.gameObject && currentSize == originalSize && !MenuEvents.IsScrolling)
        {
            originalSize = ButtonSpriteObject.transform.localScale;
            currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
            currentSize.y *= .8f;
            if (Rescale)
                ButtonSpriteObject.transform.localScale = currentSize;

            if (Recolor)
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }

    private void OnMouseExit()
    {
        if (isDragging && GameEvents.instance.PressedButton == this.gameObject)
        {
            if (Rescale)
                ButtonSpriteObject.transform.localScale = originalSize;
            currentSize = originalSize;

            if (Recolor)
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    private void OnMouseUpAsButton()
    {
        if (!GameEvents.instance.GUIButtonsDisabled)
        {
            if (Rescale)
                ButtonSpriteObject.transform.localScale = originalSize;

            if (Recolor)
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;

            if (!GameEvents.IsScrolling)
            {
                // The sound stays Default for every tag; it is played after any non-scrolling
                // click, untagged ones included.
                Enums.UISounds sound = Enums.UISounds.Default;
                if (this.collider2D.CompareTag("ingame_pause"))
                {
                    GameEvents.instance.OnPauseButtonClick();
                }
                else if(this.collider2D.CompareTag("exit_button"))
                {
                    // GUIButtonsDisabled is set before scene-changing actions so the check at the
                    // top of this method ignores further clicks meanwhile.
                    GameEvents.instance.GUIButtonsDisabled = true;
                    GameEvents.instance.OnExitButtonClick();
                }
                else if (this.collider2D.CompareTag("retry_button"))
                {
                    GameEvents.instance.GUIButtonsDisabled = true;
                    GameEvents.instance.OnRestartButtonClick();
                }
                else if (this.collider2D.CompareTag("ingame_resume"))
                {
                    GameEvents.instance.OnResumeButtonClick();
                }
                else if (this.collider2D.CompareTag("close_button"))
                {
                    // A close button acts only under a parent tagged options_window or
                    // purchase_failed_window; elsewhere it only plays the sound.
                    if (this.transform.parent.CompareTag("options_window"))
                    {
                        GameEvents.instance.OnResumeButtonClick();
                    }
                    else if(this.transform.parent.CompareTag("purchase_failed_window"))
                    {
                        GameEvents.instance.OnClosePurchaseFailedDialogClicked();
                    }
                }
                else if (this.collider2D.CompareTag("sfx_button"))
                {
                    GameEvents.instance.OnSFXButtonClick();
                }
                else if (this.collider2D.CompareTag("music_button"))
                {
                    GameEvents.instance.OnMusicButtonClick();
                }
                else if (this.collider2D.CompareTag("next_button"))
                {
                    GameEvents.instance.GUIButtonsDisabled = true;
                    GameEvents.instance.OnNextButtonClick();
                }
                else if (this.collider2D.CompareTag("boss_button"))
                {
                    GameEvents.instance.GUIButtonsDisabled = true;
                    // BossBattle is set before the shared next-button handler runs.
                    GameInfo.BossBattle = true;
                    GameEvents.instance.OnNextButtonClick();
                }
                else if (this.collider2D.CompareTag("premium_credits_button_in_game"))
                {
                    // The purchasable item is matched by comparing its Name with this object's
                    // name; the object named Secret Buy Gems Button passes null instead.
                    if (this.gameObject.name != "Secret Buy Gems Button")
                        GameEvents.instance.OnPremiumCreditButtonClick(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name.Equals(this.gameObject.name)));
                    else
                        GameEvents.instance.OnPremiumCreditButtonClick(null);
                }
                else if (this.collider2D.CompareTag("ingame_buy_vehicle"))
                {
                    GameEvents.instance.OnBuyVehicleClick(this.gameObject.transform.parent);
                }
                else if(this.collider2D.CompareTag("ingame_close_button"))
                {
                    GameEvents.instance.OnCloseShopClick();
                }
                else if(this.collider2D.CompareTag("friend_share_button"))
                {
                    GameEvents.instance.OnFriendShareClicked();
                }
                else if(this.collider2D.CompareTag("weixin_share_button"))
                {
                    GameEvents.instance.OnWeiXinShareClicked();
                }
                else if(this.collider2D.CompareTag("gift_Pack"))
                {
                    GameEvents.instance.OnGiftPackClicked(Parameter);
                }
                GameEvents.instance.PlayUISound(sound);
            }
			
            Reset();
        }
    }

    private void ShowAd()
    {
    }

    /// <summary>
    /// Clears drag tracking and the global scrolling flag so the next press starts fresh.
    /// </summary>
    private void Reset()
    {
        isDragging = false;
        dragStart = Vector2.zero;
        GameEvents.IsScrolling = false;
    }
}
