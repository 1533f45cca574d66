/*
 * Drives the race radar. Each unpaused, living frame it maps the car's and boss's x positions onto
 * a strip from -2 to 2, moves a torch icon right while burning down a fuse, and kills the player
 * when the torch reaches the player icon. Endless levels instead show a trip meter and a record
 * marker, and pin the player icon at 0. PlayerTricks starts WateringTorch, which shrinks the torch
 * and, in endless levels, lets it slide back, then hands over to DryTorch, which regrows it and
 * clears the wet state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RadarScript : MonoBehaviour {

	public GameObject PlayerIcon;
	public GameObject BossIcon;
    public GameObject TorchIcon;
    public GameObject FinishIcon;
    public GameObject RecordIcon;
    public GameObject WaterDripping;
    public GameObject SmallWaterSplash;
    public Transform Fuse;
    public TextMesh TripMeter;
    public TextMesh RecordText;

    private GameObject waterDripping;
    private GameObject smallWaterSplash;
    private ParticleSystem waterDrippingParticle;
    private ParticleSystem smallWaterSplashParticle;

	private Car carController;
	private AiCar bossController;

    private float flagMovingDistance = 20f;
    
    /// <summary>
    /// Captured in Start. WateringTorch shrinks the torch toward the half scale and DryTorch grows
    /// it back to full.
    /// </summary>
    private Vector3 torchFullScale;
    private Vector3 torchHalfScale;

    private float fuseInitialXScale;
    private float previousRecord;

    private static RadarScript _instance;
    private bool torchWet;
    private bool reverseTorch;

    private List<FacebookFace> Naamat;
    private IEnumerator wateringCoroutine;
    private IEnumerator dryingCoroutine;

    /// <summary>
    /// Found in the scene on first access and then cached; it stays null if the scene has no
    /// RadarScript.
    /// </summary>
    public static RadarScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RadarScript>();
            }
            return _instance;
        }
    }

	void Start()
	{
        // The drip and splash effects are parented to the car so they follow it; they play only
        // when a trick is reported.
        waterDripping = Instantiate(WaterDripping, Car.instance.transform.position, WaterDripping.transform.rotation) as GameObject;
        waterDripping.transform.parent = Car.instance.transform;
        waterDrippingParticle = waterDripping.GetComponent<ParticleSystem>();
        smallWaterSplash = Instantiate(SmallWaterSplash, Car.instance.transform.position, SmallWaterSplash.transform.rotation) as GameObject;
        smallWaterSplash.transform.parent = Car.instance.transform;
        smallWaterSplashParticle = smallWaterSplash.GetComponent<ParticleSystem>();
		try
		{
            carController = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
		}
		catch(System.Exception e)
		{
			Debug.Log("couldn't find player object: " + e.Message);
		}
		bossController = FindObjectOfType<AiCar>();
        torchFullScale = TorchIcon.transform.localScale;
        torchHalfScale = TorchIcon.transform.localScale / 2f;
        fuseInitialXScale = Fuse.localScale.x;

        // In endless levels the finish flag gives way to the trip meter, the record marker shows
        // only when a record above 0 exists, and the player icon sits at the centre.
        if (GameInfo.EndlessLevel)
        {
            previousRecord = GameInfo.CurrentEpisodeData.EndlessScore;
            if (previousRecord > 0)
            {
                RecordIcon.gameObject.SetActive(true);
            }
            TripMeter.gameObject.SetActive(true);
            FinishIcon.gameObject.SetActive(false);
                    
            PlayerIcon.transform.localPosition = new Vector2(0, PlayerIcon.transform.localPosition.y);
            RecordText.text = ((int)previousRecord).ToString();
        }
    }

    void Update()
    {
		if(!GameManager.IsPaused && !GameManager.IsDead)
        {
            if (TripMeter.gameObject.activeSelf)
            {
                float distance = GameManager.CalculateDistance(45, carController.transform.position.x);
                // Negative distances are clamped to 0 before being shown as a whole number.
                if (distance < 0)
                    distance = 0;
                TripMeter.text = ((int)distance).ToString();
                // The record marker moves only while the distance is within flagMovingDistance of
                // the record. Example: with a record of 500 and a distance of 490, mod =
                // (490-500+20)/40 = 0.25 and x = Lerp(2, -2, 0.25) = 1. The marker therefore
                // enters at 2 and leaves at -2 as the car passes the record.
                if (distance + flagMovingDistance > previousRecord && distance - flagMovingDistance < previousRecord)
                {
                    float mod = (distance - previousRecord + flagMovingDistance) / (2 * flagMovingDistance);
                    RecordIcon.transform.localPosition = new Vector2(Mathf.Lerp(2f, -2f, mod), RecordIcon.transform.localPosition.y);
                }
            }

			// Every position and speed below divides by this length, so the radar stays still
			// while it is 0.
			if(RalvarexGenerator.Length != 0)
			{
				if(GameInfo.BossBattle == true)
				{
                    // The mapping is linear: a car at half the length gives Lerp(-2, 2, 0.5) = 0,
                    // the middle of the radar.
                    PlayerIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2f,2f, carController.transform.position.x / RalvarexGenerator.Length), PlayerIcon.transform.localPosition.y);
					if(bossController == null)
					{
						bossController = FindObjectOfType<AiCar>();
					}
					else
					{
						if(!BossIcon.activeSelf)
						{
							BossIcon.SetActive(true);
							TorchIcon.SetActive(false);
						}
						BossIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2f,2f, bossController.transform.position.x / RalvarexGenerator.Length), BossIcon.transform.localPosition.y);
					}
				}
                else if (GameInfo.EndlessLevel)
                {
                    // While the torch is dry, the fuse lights once the car passes x = 100 and the
                    // torch then creeps right. While wet, it moves only during reverseTorch.
                    if (!torchWet)
                    {
                        if (GameManager.DynamiteRunning == false)
                        {
                            if (carController.transform.position.x > 100f)
                            {
                                GameManager.DynamiteRunning = true;
                                TorchIcon.SetActive(true);
                            }
                        }
                        if (GameManager.DynamiteRunning && !GameManager.IsDead)
                        {
                            // Speed is 65 divided by the level length, so longer levels get a
                            // slower torch; the fuse shrinks at 0.08 times that rate.
                            TorchIcon.transform.Translate(Vector2.right * Time.deltaTime * (65f / RalvarexGenerator.Length));
                            if (Fuse.localScale.x > 0)
                            {
                                Fuse.localScale = new Vector3(Fuse.localScale.x - Time.deltaTime * (65f / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                            }
                            // The 0.16 offset makes the catch count slightly before the torch and
                            // player icons overlap.
                            if (TorchIcon.transform.localPosition.x + 0.16f > PlayerIcon.transform.localPosition.x && !GameManager.IsDead)
                            {
                                IngameCharacterController.instance.Die(Enums.DeathType.TimeUp);
                            }
                        }
                    }
                    else if (torchWet && reverseTorch && GameManager.DynamiteRunning && !GameManager.IsDead)
                    {
                        if (Fuse.localScale.x <= fuseInitialXScale)
                        {
                            TorchIcon.transform.Translate(-Vector2.right * Time.deltaTime * (100f / RalvarexGenerator.Length));
                            Fuse.localScale = new Vector3(Fuse.localScale.x + Time.deltaTime * (100f / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                        }
                    }
                }
				else
				{
                    PlayerIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2f, 2f, carController.transform.position.x / RalvarexGenerator.Length), PlayerIcon.transform.localPosition.y);

                    // Outside tutorials the fuse lights once the player icon passes -1.25. Since x
                    // = -2 + 4t, that happens at t = 0.1875, or 18.75% of the level length.
                    if (!GameInfo.Tutorial && GameManager.DynamiteRunning == false)
                    {
                        if (PlayerIcon.transform.localPosition.x > -1.25f)
                        {
                            GameManager.DynamiteRunning = true;
                            TorchIcon.SetActive(true);
                        }
                    }
                    if (GameManager.DynamiteRunning && !GameManager.IsDead)
                    {
                        TorchIcon.transform.Translate(Vector2.right * Time.deltaTime * (65f / RalvarexGenerator.Length));
                        if (Fuse.localScale.x > 0)
                        {
                            Fuse.localScale = new Vector3(Fuse.localScale.x - Time.deltaTime * (65f / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                        }
                        if (TorchIcon.transform.localPosition.x + 0.16f > PlayerIcon.transform.localPosition.x && !GameManager.IsDead)
                        {
                            IngameCharacterController.instance.Die(Enums.DeathType.TimeUp);
                        }
                    }
				}
			}
		}
	}

    /// <summary>
    /// Only trick numbers 0 and 1 act. Trick 0 waters for 3 seconds and dries over 3; trick 1
    /// waters for 2 and dries over 2. Any other number is ignored. A new trick restarts any
    /// watering in progress.
    /// </summary>
    public void PlayerTricks(int trickNumber)
    {
        switch(trickNumber)
        {
            case 0:
                reverseTorch = true;
                waterDrippingParticle.Play();
                smallWaterSplashParticle.Play();
                if (wateringCoroutine != null)
                    StopCoroutine(wateringCoroutine);
                wateringCoroutine = WateringTorch(3f, 3f);
                StartCoroutine(wateringCoroutine);
                break;
            case 1:
                reverseTorch = true;
                waterDrippingParticle.Play();
                smallWaterSplashParticle.Play();
                if (wateringCoroutine != null)
                    StopCoroutine(wateringCoroutine);
                wateringCoroutine = WateringTorch(2f, 2f);
                StartCoroutine(wateringCoroutine);
                break;
        }
    }

    /// <summary>
    /// Each frame lerps from the current scale toward half scale by a fraction that grows over
    /// wateringTime, so the torch nears half scale by the end. It then starts DryTorch, stopping
    /// any drying already running first.
    /// </summary>
    public IEnumerator WateringTorch(float wateringTime, float dryTime)
    {
        if (dryingCoroutine != null)
        {
            StopCoroutine(dryingCoroutine);
        }
        // torchWet stays true through drying too; only the end of DryTorch clears it, which lets
        // the normal torch logic in Update resume.
        torchWet = true;
        float startTime = Time.time;
        while (Time.time - startTime < wateringTime)
        {
            TorchIcon.transform.localScale = new Vector3(Mathf.Lerp(TorchIcon.transform.localScale.x, torchHalfScale.x, (Time.time - startTime) / wateringTime), Mathf.Lerp(TorchIcon.transform.localScale.y, torchHalfScale.y, (Time.time - startTime) / wateringTime), TorchIcon.transform.localScale.z);
            yield return 0;
        }
        dryingCoroutine = DryTorch(dryTime);
        StartCoroutine(dryingCoroutine);
    }

    public IEnumerator DryTorch(float time)
    {
        // Clearing reverseTorch stops the slide back as soon as drying starts, while torchWet
        // still keeps the torch from advancing.
        reverseTorch = false;
        float startTime = Time.time;
        while (Time.time - startTime < time)
        {
            TorchIcon.transform.localScale = new Vector3(Mathf.Lerp(torchHalfScale.x, torchFullScale.x, (Time.time - startTime) / time), Mathf.Lerp(torchHalfScale.y, torchFullScale.y, (Time.time - startTime) / time), TorchIcon.transform.localScale.z);
            yield return 0;
        }
        torchWet = false;
    }

    /// <summary>
    /// Waters the torch for 3 seconds and dries it over 5, but only while the fuse is running and
    /// the player is alive.
    /// </summary>
    private void TranslateTorch()
    {
        if (GameManager.DynamiteRunning && !GameManager.IsDead)
        {
            reverseTorch = true;
            wateringCoroutine = WateringTorch(3f, 5f);
            StartCoroutine(wateringCoroutine);
        }
    }
}
