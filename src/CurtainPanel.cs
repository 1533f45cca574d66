/*
 * Keeps a curtain UI alive across scene loads and, once player progression has loaded, shows
 * either a warning panel about a changed clock or a loading indicator. It then drives a curtain
 * animator between idle, open and closed states, using currentState to decide what Toggle does
 * next. The mask is shown while closed and hidden while open, and the play button's visibility is
 * swapped against the loading indicator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CurtainPanel : MonoBehaviour 
{

	private const string OPEN = "Open";
	private const string CLOSE = "Close";
	private const string IDLE = "Idle";
    private const string TranslateKey = "UI.ChangeTime";
	private static CurtainPanel _instance;

	public Animator CurtainAnimation;
	public GameObject PlayButton;
	public GameObject Mask;
	public GameObject LoadingIndicator;
    public GameObject BottomRight;
    public GameObject OptionPanel;
    public GameObject ChangeTimePanel;
	
	/// <summary>
	/// Finds the first CurtainPanel in the scene on first access and caches it, so it returns null
	/// only while none exists.
	/// </summary>
	public static CurtainPanel instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<CurtainPanel>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Starts at Idle, so the first Toggle opens the curtain instead of closing it.
	/// </summary>
	private string currentState = "Idle";
    public static bool TriedConnection { get; set; }

	private  void Awake()
	{
		DontDestroyOnLoad(gameObject);
		StartCoroutine(init());
	}
    /// <summary>
    /// Waits in 0.2 s steps until PlayerProgression is initialized, so the clock check below
    /// reads the loaded save time.
    /// </summary>
    IEnumerator init()
    {
        while (!PlayerProgression.Initialized)
        {

            yield return new WaitForSeconds(0.2f);
        }
        if (GameInfo.ChangedTime())
        {
            ShowChangedTimePanel();
        }
        else
        {
            ToggleLoadingIndicator(true);
        }
    }
    void ShowChangedTimePanel()
    {
        ChangeTimePanel.SetActive(true);
        BottomRight.SetActive(false);
        LoadingIndicator.SetActive(false);
        PlayButton.SetActive(false);

        string time = PlayerProgression.SaveTime.ToString("yyyy-MM-dd HH:mm:ss");
        string message = Translatable.GetTranslation(TranslateKey, time, false);

        ChangeTimePanel.transform.FindChild("Text").GetComponent<Translatable>().SetText(message, false);
        // After this, Unity treats PlayButton as null, so the null checks in ShowButtons,
        // DestroyButtons and ToggleLoadingIndicator skip it.
        Destroy(PlayButton);
    }
	public void Idle()
	{
		CurtainAnimation.Play(IDLE);
	}
	
	public void Close()
	{
		CurtainAnimation.SetTrigger("close");
		currentState = CLOSE;
		Mask.SetActive(true);
	}

	public void Open()
	{
        // Restores normal time scale (1) every time the curtain opens.
        Time.timeScale = 1;
		CurtainAnimation.SetTrigger("open");
		currentState = OPEN;
		Mask.SetActive(false);
	}

	public void Toggle()
	{
		switch(currentState)
		{
		   case IDLE:
			if(Mask!=null)
			{
				Mask.SetActive(false);

			}
			// Hides the play button three seconds after the first opening begins, through a
			// delayed call by method name.
			Invoke("DestroyButtons",3);
			Open();


			break;
		   case OPEN:
			Close();
			break;
		   case CLOSE:
			Open();
			break;
		}
	}

	public void ShowButtons()
	{
		if(PlayButton!=null)
			PlayButton.SetActive(true);
	}

	public void DestroyButtons()
	{
		if(PlayButton!=null)
			PlayButton.SetActive(false);

	}

	public void ToggleLoadingIndicator(bool value)
	{
		if(value == true)
		{
			if(LoadingIndicator != null)
			{
				LoadingIndicator.SetActive(true);

			}
			if(PlayButton!= null)
			{
				PlayButton.SetActive(false);
			}
		}else
		{
			if(LoadingIndicator != null)
			{
				LoadingIndicator.SetActive(false);

			}
			if(PlayButton!= null)
			{
				PlayButton.SetActive(true);
			}
		}
	}

    void TimeOutConnection()
    {
        // Shows the play button again only when progression has loaded and no connection attempt
        // is recorded.
        if (PlayerProgression.Initialized && !TriedConnection)
        {
            ToggleLoadingIndicator(false);
        }
    }

    public void destoryUseless()
    {
        // Once these are destroyed, ToggleLoadingIndicator's null check skips the indicator.
        Destroy(LoadingIndicator);
        Destroy(BottomRight);
        Destroy(OptionPanel);
    }
}
