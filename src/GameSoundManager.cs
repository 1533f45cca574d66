using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the level music and the in-game effects. Effects are gated on GameInfo.SFXEnabled at the
/// moment they are requested; the music is paused while GameInfo.MusicEnabled is off.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
	/* PUBLIC FIELDS */
	public FMODAsset GameMusic;

	public FMODAsset ButtonClick;

	public FMODAsset CheckpointChing;

	public FMODAsset PauseEffect;

	public FMODAsset AirScoreAsset;

	public FMODAsset FlipScore;

	public FMODAsset victoryFanfareAsset;

	public FMODAsset VictoryWindow;

	public FMODAsset RedBullSlurb;

	public FMODAsset CountDownTick;

	public FMODAsset CountDownGo;

	public FMODAsset ExplodeMix;

	public FMODAsset StarHit;

	public FMODAsset BoardClank;

	public static GameSoundManager instance;

	/* PRIVATE FIELDS */
	private FMOD.Studio.EventInstance music;
	private FMOD.Studio.EventInstance airScore;
	private FMOD.Studio.EventInstance victoryFanfare;
	private FMOD.Studio.ParameterInstance airScoreINTENSITY;
	private FMOD.Studio.ParameterInstance victoryFanfareINTENSITY;

	private const float FADE_SPEED = 0.1f;

	void Awake()
	{
		instance = this;
		LoadSFX();
	}

	/// <summary>
	/// The music event is made anew each time the manager is enabled, since OnDisable releases it.
	/// </summary>
	void OnEnable()
	{
		music = FMOD_StudioSystem.instance.GetEvent(GameMusic);
		music.start();
		music.setPaused(!GameInfo.MusicEnabled);
	}

	void OnDisable()
	{
		if (music != null)
		{
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			music.release();
			music = null;
		}
	}

	void LoadSFX()
	{
		// The air score and the fanfare reuse one instance each, so a new score restarts the sound
		// instead of stacking it. Their parameters are fetched once here and set before each start.
		airScore = FMOD_StudioSystem.instance.GetEvent(AirScoreAsset);
		airScore.getParameter("score", out airScoreINTENSITY);
		victoryFanfare = FMOD_StudioSystem.instance.GetEvent(victoryFanfareAsset);
		victoryFanfare.getParameter("victory", out victoryFanfareINTENSITY);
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

	public void PlayChing()
	{
		PlayEffect(CheckpointChing);
	}

	public void PlayPauseEffect()
	{
		PlayEffect(PauseEffect);
	}

	/// <summary>
	/// Pausing holds the music and the effects still sounding; resuming lets them go on and, since
	/// the music switch is in the pause menu, applies GameInfo.MusicEnabled to the music.
	/// </summary>
	public void TogglePause(bool paused)
	{
		if (music != null)
		{
			music.setPaused(paused || !GameInfo.MusicEnabled);
		}
		airScore.setPaused(paused);
		victoryFanfare.setPaused(paused);
	}

	/// <summary>
	/// The score arrives scaled by the caller (a score of 500 gives 0.5) and drives the effect's
	/// "score" parameter.
	/// </summary>
	public void PlayAirScoreEffect(float score)
	{
		if (GameInfo.SFXEnabled)
		{
			airScoreINTENSITY.setValue(score);
			airScore.start();
		}
	}

	public void PlayFlipScoreEffect()
	{
		PlayEffect(FlipScore);
	}

	/// <summary>
	/// The music fades out to make room for the fanfare, which is played in its victory or defeat
	/// form through its "victory" parameter.
	/// </summary>
	public void PlayFanfare(bool victory)
	{
		StartCoroutine(FadeOut(FADE_SPEED, music));
		if (GameInfo.SFXEnabled)
		{
			victoryFanfareINTENSITY.setValue(victory ? 1f : 0f);
			victoryFanfare.start();
		}
	}

	public void PlayVictoryWindow()
	{
		PlayEffect(VictoryWindow);
	}

	public void PlayRedBullSlurb()
	{
		PlayEffect(RedBullSlurb);
	}

	/// <summary>
	/// Ticks while the count is above zero; the last call, at zero, plays the start sound.
	/// </summary>
	public void PlayCountDownTick(int count)
	{
		if (count > 0)
		{
			PlayEffect(CountDownTick);
		}
		else
		{
			PlayEffect(CountDownGo);
		}
	}

	public void PlayExplodeMix()
	{
		PlayEffect(ExplodeMix);
	}

	public void PlayStarHit()
	{
		PlayEffect(StarHit);
	}

	public void PlayBoardClank()
	{
		PlayEffect(BoardClank);
	}

	/// <summary>
	/// Lowers the volume by speed each frame from 1 and stops at 0.
	/// </summary>
	IEnumerator FadeOut(float speed, FMOD.Studio.EventInstance sound)
	{
		if (sound != null)
		{
			float fader = 1f;
			while (fader > 0f)
			{
				fader -= speed;
				if (fader < 0f)
				{
					fader = 0f;
				}
				sound.setVolume(fader);
				yield return null;
			}
		}
	}
}
