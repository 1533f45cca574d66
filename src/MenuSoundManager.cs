using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the menu music and the menu's one-shot effects. Effects are gated on GameInfo.SFXEnabled at
/// the moment they are requested; the music is paused while GameInfo.MusicEnabled is off.
/// </summary>
public class MenuSoundManager : MonoBehaviour
{
	/* PUBLIC FIELDS */
	public FMODAsset MenuMusic;

	public FMODAsset ButtonClick;

	public FMODAsset Curtain;

	public FMODAsset Tab;

	public FMODAsset CashRegister;

	public FMODAsset UpgradeEffect;

	public FMODAsset GasolineEffect;

	public FMODAsset Splitter;

	public FMODAsset Jingle;

	public FMODAsset CheckpointJingle;

	public FMODAsset VictoryStar;

	public static MenuSoundManager instance;

	/* PRIVATE FIELDS */
	private FMOD.Studio.EventInstance music;
	// The two jingles are long enough to still sound when effects are switched off, so they are
	// kept as instances that ToggleSFX can stop.
	private FMOD.Studio.EventInstance jingle;
	private FMOD.Studio.EventInstance checkpointJingle;

	private const float FADE_SPEED = 0.1f;

	private float musicVolume = 1f;
	private IEnumerator fade;

	void Awake()
	{
		instance = this;
		jingle = FMOD_StudioSystem.instance.GetEvent(Jingle);
		checkpointJingle = FMOD_StudioSystem.instance.GetEvent(CheckpointJingle);
	}

	/// <summary>
	/// The music event is made anew each time the manager is enabled, since OnDisable releases it.
	/// </summary>
	void OnEnable()
	{
		music = FMOD_StudioSystem.instance.GetEvent(MenuMusic);
		// With music disabled the event is still started, then paused, so ToggleMusic only has to
		// unpause it. The stored option is read: on the first load GameInfo.Init has not run yet.
		music.setVolume(musicVolume);
		music.start();
		music.setPaused(!BellariaUtils.GetMusicEnabled());
	}

	void OnDisable()
	{
		// Stops with fade-out and releases the events so nothing keeps playing after the menu is
		// left.
		if (music != null)
		{
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			music.release();
			music = null;
		}
		// Coroutines end with the object, so a fade that was running is forgotten.
		fade = null;
		if (jingle != null)
		{
			jingle.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
		if (checkpointJingle != null)
		{
			checkpointJingle.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
	}

	/// <summary>
	/// Effects are placed at the main camera, or at this object when the scene has no camera.
	/// </summary>
	private Vector3 EffectPosition
	{
		get
		{
			return Camera.main != null ? Camera.main.transform.position : transform.position;
		}
	}

	private void PlayEffect(FMODAsset effect)
	{
		if (GameInfo.SFXEnabled)
		{
			FMOD_StudioSystem.instance.PlayOneShot(effect, EffectPosition);
		}
	}

	public void PlayClick()
	{
		PlayEffect(ButtonClick);
	}

	public void PlayCurtain()
	{
		PlayEffect(Curtain);
	}

	public void PlayTab()
	{
		PlayEffect(Tab);
	}

	public void PlayCashRegister()
	{
		PlayEffect(CashRegister);
	}

	public void PlayUpgradeEffect()
	{
		PlayEffect(UpgradeEffect);
	}

	public void PlayGasolineEffect()
	{
		PlayEffect(GasolineEffect);
	}

	public void PlaySplitter()
	{
		PlayEffect(Splitter);
	}

	public void PlayVictoryStar()
	{
		PlayEffect(VictoryStar);
	}

	public void PlayJingle()
	{
		if (GameInfo.SFXEnabled && jingle != null)
		{
			jingle.start();
		}
	}

	public void PlayCheckpointJingle()
	{
		if (GameInfo.SFXEnabled && checkpointJingle != null)
		{
			checkpointJingle.start();
		}
	}

	/// <summary>
	/// Follows GameInfo.SFXEnabled, which the caller has already changed. One-shots check the flag
	/// when played, so only the jingles still sounding have to be stopped. The window is where the
	/// switch was made; the menu's effects are the same in every window.
	/// </summary>
	public void ToggleSFX(Enums.Window window)
	{
		if (!GameInfo.SFXEnabled)
		{
			if (jingle != null)
			{
				jingle.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
			}
			if (checkpointJingle != null)
			{
				checkpointJingle.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
			}
		}
	}

	/// <summary>
	/// Follows GameInfo.MusicEnabled, which the caller has already changed. The volume is left as
	/// the last fade set it, so music switched on in the episode selector (where it is faded out)
	/// stays silent until FadeInMusic.
	/// </summary>
	public void ToggleMusic(Enums.Window window)
	{
		if (music != null)
		{
			music.setPaused(!GameInfo.MusicEnabled);
		}
	}

	public void FadeInMusic()
	{
		StartFade(1f);
	}

	public void FadeOutMusic()
	{
		StartFade(0f);
	}

	/// <summary>
	/// A new fade replaces the one running, starting from the volume that one had reached.
	/// </summary>
	void StartFade(float target)
	{
		if (fade != null)
		{
			StopCoroutine(fade);
		}
		fade = Fade(target);
		StartCoroutine(fade);
	}

	/// <summary>
	/// Moves the volume towards the target by FADE_SPEED each frame, about ten frames for a full
	/// fade.
	/// </summary>
	IEnumerator Fade(float target)
	{
		while (musicVolume != target)
		{
			float step = (musicVolume < target) ? FADE_SPEED : -FADE_SPEED;
			musicVolume += step;
			// The last step stops at the target instead of passing it.
			if ((step > 0f && musicVolume > target) || (step < 0f && musicVolume < target))
			{
				musicVolume = target;
			}
			if (music != null)
			{
				music.setVolume(musicVolume);
			}
			yield return null;
		}
		fade = null;
	}
}
