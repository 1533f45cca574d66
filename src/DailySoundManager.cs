/*
 * Plays one looping music event and several FMOD sound effects through FMOD_StudioSystem, gated by
 * the GameInfo.MusicEnabled and GameInfo.SFXEnabled flags. Start caches the main camera and loads
 * the music and head-hit events. Music is started even when disabled and then paused, so toggling
 * its pause state is enough to turn it on or off. Most effects are fire-and-forget one-shots at
 * the camera position. The head-hit event is created once and restarted on each hit with a new
 * "force" value.
 */
using UnityEngine;
using System.Collections;

public class DailySoundManager : MonoBehaviour
{
    
    /* PUBLIC FIELDS */
    public FMODAsset CannonBoom;

    public FMODAsset DailyMusic = null;

    public FMODAsset  Diamond_pick;
    
    public FMODAsset HeadHitAsset;

    public FMODAsset WindowShow;

    public FMODAsset victoryFanfareAsset;

    public FMODAsset ButtonClick;

    public FMODAsset Rope_break;

    /* PRIVATE FIELDS */
    
    private Transform cameraTransform;
    private FMODAsset musicAsset;
    private FMOD.Studio.EventInstance music;
    private FMOD.Studio.EventInstance headHit;
    private FMOD.Studio.ParameterInstance headHitINTENSITY;
    private FMOD.Studio.ParameterInstance victoryFanfareINTENSITY;
    
    private FMOD.Studio.PLAYBACK_STATE state;
    private FMOD.Channel channel;
    
    private const float FRAME_SKIP = 5;
    
    private float dspAverage;
    private bool isScreeching = false;
    
    private static DailySoundManager _instance;
    public static DailySoundManager instance
    {
        get {
            // Lazy lookup: the first access searches the scene, and later accesses reuse the
            // cached reference.
            if (_instance == null)
            {
                _instance = FindObjectOfType<DailySoundManager>();
            }
            return _instance;
        }
    }

    void Start()
    {
        // The Play methods use this cached transform, so they rely on Start having run first.
        cameraTransform = Camera.main.transform;

        LoadMusic();
        LoadSFX();
    }
    
    void OnDisable()
    {
        if (music != null)
        {
            // Stopping with fade-out and then releasing lets FMOD free the event once it has
            // faded.
            music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            music.release();
        }
    }

    void OnDestroy()
    {
        // The head-hit event lives as long as this object, as LoadSFX runs only once.
        if (headHit != null)
        {
            headHit.release();
        }
    }
    void LoadSFX()
    {
        headHit = FMOD_StudioSystem.instance.GetEvent(HeadHitAsset);
        headHit.getParameter("force",out headHitINTENSITY);

    }

    void LoadMusic()
    {
        musicAsset = DailyMusic;
        // The music event is created only once; later calls reuse the existing instance.
        if (music == null)
        {
            music = FMOD_StudioSystem.instance.GetEvent(musicAsset);
        }
        if (GameInfo.MusicEnabled)
        {
            music.start();
        }
        else
        {
            // Starting the event and pausing it at once keeps it ready, so StopMusic can resume it
            // by unpausing.
            music.start();
            music.setPaused(true);
        }
    }

    void StopMusic()
    {
        if (music != null)
        {
            // Pauses when music is disabled and unpauses when it is enabled, following the current
            // setting.
            music.setPaused(!GameInfo.MusicEnabled);
        }
    }
	
    public void PlayHeadHitEffect(float force)
    {
        if (GameInfo.SFXEnabled)
        {
            // The "force" parameter is set before start so this hit plays at the given intensity.
            headHitINTENSITY.setValue(force);
            headHit.start();
        }
    }

    public void PlayCannonBoom()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(CannonBoom, cameraTransform.position);
        }
    }
    public void PlayRope(){
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Rope_break, cameraTransform.position);
        }
    }
    public void PlayButtonClick()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(ButtonClick, cameraTransform.position);
        }
    }

    public void PlayPickDiamond()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Diamond_pick, cameraTransform.position);
        }
    }
    

    public void PlayWindowShow()
    {
        if (GameInfo.SFXEnabled)
        {
            WindowSound();
        }
    }

    void WindowSound()
    {
        // The SFX flag is checked here as well, so WindowSound honours the setting when called on
        // its own.
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(WindowShow, cameraTransform.position);
        }
    }

    public void FadeOutMusic()
    {
        StartCoroutine(FadeOut(0.1f, music));
    }
    
    /// <summary>
    /// Lowers the volume by speed once per frame, with no stop or release. With speed 0.1 the
    /// volume goes 0.9, 0.8, … and reaches about zero after roughly ten frames.
    /// </summary>
    IEnumerator FadeOut(float speed, FMOD.Studio.EventInstance sound)
    {
        if (sound != null)
        {
            float fader = 1f;
            while (fader > 0f)
            {
                fader -= speed;
                sound.setVolume(fader);
                yield return null;
            }
        }
    }
}
