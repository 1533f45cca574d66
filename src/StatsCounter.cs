using UnityEngine;

/// <summary>
/// Tracks trick scoring (flips, airtime) for the player car and accumulates play statistics into
/// the shared Stats object, which is written back to PlayerProgression when this component is
/// disabled.
/// </summary>
public class StatsCounter : MonoBehaviour
{
	#region static vars
	/// <summary>
	/// The instance.
	/// </summary>
    private static StatsCounter _instance;

	#endregion

    #region private vars
    /// <summary>
    /// The air score multiplier.
    /// </summary>
    private float airMultiplier = 1f;
    
    /// <summary>
    /// Whether the air timer is running.
    /// </summary>
    private bool airTimerEnabled;

	/// <summary>
	/// The fail jump.
	/// </summary>
	private bool jumpFailed;

    /// <summary>
    /// The start angle.
    /// </summary>
    private float startAngle;
	/// <summary>
	/// The angle counter.
	/// </summary>
    private float angleCounter;

    /// <summary>
    /// The start time.
    /// </summary>
    private float startTime;

    /// <summary>
    /// The flip counter.
    /// </summary>
    private float flipCounter;

	/// <summary>
	/// The start position.
	/// </summary>
	private float startPosition;
	/// <summary>
	/// The last position.
	/// </summary>
	private float lastPosition;

    /// <summary>
    /// The air score.
    /// </summary>
    private int airScore;

    /// <summary>
    /// The spin score.
    /// </summary>
    private int spinScore;

    /// <summary>
    /// The wheelie score.
    /// </summary>
    private int wheelieScore;

    /// <summary>
    /// The last forward.
    /// </summary>
    private Vector2 lastForward;

	/// <summary>
	/// The spin count.
	/// </summary>
    private float spin;

	/// <summary>
	/// The transform.
	/// </summary>
    private Transform myTransform;

	/// <summary>
	/// The torque direction.
	/// </summary>
    private Enums.Direction torqueDirection;

	/// <summary>
	/// The level text.
	/// </summary>
	private TextMesh levelText;

	/// <summary>
	/// The time spent on the ground since the last air phase.
	/// </summary>
	private float checkInterval;

    /// <summary>
    /// The air time.
    /// </summary>
    private float airTime;

	/// <summary>
	/// The stats.
	/// </summary>
	private Stats stats;
    #endregion

    #region public vars
    /// <summary>
    /// Whether a trick is currently being scored.
    /// </summary>
    public static bool Scoring;

	/// <summary>
    /// The instance.
    /// </summary>
    public static StatsCounter instance
    {
        get
        {
	        // Lazily looks up the scene instance; if no StatsCounter exists the lookup returns
	        // null and callers must handle that.
	        if(_instance == null)
	        {
	            _instance = FindObjectOfType<StatsCounter>();
	        }
	        return _instance;
        }
    }

	/// <summary>
	/// The spin score.
	/// </summary>
	private const int SPIN_SCORE = 500;
	
	#endregion

	#region Unity methods
    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
	    // Stats is taken from PlayerProgression here and handed back in OnDisable, so counters
	    // added in between land in the same object.
	    stats = PlayerProgression.Stats;
	    myTransform = transform;
	    // Kept as the run's origin; OnDisable only adds the distance since the last tick when this
	    // is above zero.
	    startPosition = myTransform.position.x;
	    lastPosition = startPosition;
        lastForward = myTransform.right;
	    // Distance and achievements are refreshed once per second rather than per frame.
	    InvokeRepeating("UpdateAchievementsInvoke", 0f, 1f);
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        // Nothing is counted, not even game time, while the game is not running.
        if (!GameManager.IsRunning)
        {
            return;
        }
		stats.OverallGametime += Time.deltaTime;
        if (!CarInfo.isAir)
        {
            // Ground time since the last air phase; a landing is judged once this passes half a
            // second.
            checkInterval +=Time.deltaTime;
        }
        else
        {
            checkInterval = 0f;
        }
        Vector2 forward = myTransform.right;
        // Vector2.Angle is unsigned, so the cross product's z sign below restores the rotation
        // direction.
        float angle = Vector2.Angle(forward, lastForward);
        // Tiny changes are ignored and lastForward is kept, so slow rotation still accumulates
        // against the older reference.
        if (angle > 0.01f) {
            if (Vector3.Cross(forward, lastForward).z < 0) {
                angle = -angle;
            }
            spin += angle;
            lastForward = forward;
        }
        // A flip counts at 270 degrees rather than 360 so an incomplete rotation before landing
        // still scores; positive spin is a front flip.
        if (Mathf.Abs(spin) > 270) {
            if (spin > 0)
            {
                stats.FrontFlips++;
                if(GameInfo.EndlessLevel)
                    RadarScript.instance.PlayerTricks(0);
            }
            else
            {
                stats.BackFlips++;
                if (GameInfo.EndlessLevel)
                    RadarScript.instance.PlayerTricks(1);
            }
            if (GameEvents.whenFlip != null)
            {
                GameEvents.FlipCount++;
                GameEvents.whenFlip();
            }

            spinScore += SPIN_SCORE;
            GameEvents.instance.SpinScoreTrigger(true);
            GameEvents.instance.SpinScoreTrigger(spinScore);
            // Restarting at 90 rather than 0, in the flip's direction, keeps the carried-over quarter
            // turn, so the next flip needs another 180 degrees of rotation, not 270.
            spin = spin > 0 ? 90 : -90;
            Scoring = true;
        }
        #region AirMeters

        if (!airTimerEnabled)
        {
            // An air trick starts only after 0.75 s airborne while moving faster than 1 unit/s;
            // the multiplier then grows by one each step.
            if (CarInfo.isAir && CarInfo.airTime > 0.75f && GameManager.IsRunning && !GameManager.IsPaused && !GameManager.IsDead &&
                Car.instance.transform.rigidbody2D.velocity.magnitude > 1)
            {
                Scoring = true;
                airTimerEnabled = true;
                startTime = CarInfo.airTime;
                GameEvents.instance.AirScoreTrigger(true);
                // With multiplier 1 the first award is 100; it is then raised to 2 for the next
                // step.
                airScore = (int)(1*100*airMultiplier);
                GameEvents.instance.AirScoreTrigger(airScore);
                airMultiplier++;
                
            }
        }
        else
        {
            if (CarInfo.isAir && Car.instance.transform.rigidbody2D.velocity.magnitude > 1)
            {
                airTime += Time.deltaTime;
                // Every further half second in the air raises the award: 200, 300, and so on.
                if (CarInfo.airTime > startTime + 0.5f)
                {                    
                    // Score stops growing at multiplier 30, giving a cap of 3000, though the
                    // multiplier keeps increasing.
                    if (airMultiplier <= 30)
                    {                      
                        airScore = (int)( 1* 100 * airMultiplier);
                    }
                    GameEvents.instance.AirScoreTrigger(airScore);
                    startTime = CarInfo.airTime;
                    airMultiplier++;
                }
            }
            else
            {
                // Leaving the air, or slowing to 1 unit/s or less, ends the air phase; the score
                // stays pending until CheckSuccession.
                airTimerEnabled = false;
                spin = 0;
                startTime = 0;
                airMultiplier = 1f;
            }
        }
        #endregion

        #region Check if player lands with sucesss
        if (Scoring)
        {
            // The trick is settled after half a second on the ground, or at once if the car has
            // nearly stopped.
            if (checkInterval > .5f || Car.instance.transform.rigidbody2D.velocity.magnitude <= 1)
            {
                CheckSuccession();
            }
        }
        #endregion
    }
	#endregion

	#region public methods
	/// <summary>
	/// Add the death.
	/// </summary>
	public void AddDeath()
	{
		stats.Deaths++;
	}

	/// <summary>
	/// Adds a taken hit.
	/// </summary>
	public void AddTakeHit()
	{ 
		stats.TakeHit++;
	}
	/// <summary>
	/// Adds a used boost.
	/// </summary>
	public void AddBoost()
	{
		stats.BoostUsed++;
	}

	/// <summary>
	/// Adds a collected level star.
	/// </summary>
	public void AddLevelStar()
	{
		stats.LevelStar++;
	}
	
	/// <summary>
	/// Buys the character.
	/// </summary>
	public void AddCharacter()
	{
		stats.CharacterCount++;
	}

	/// <summary>
	/// Adds a charge.
	/// </summary>
	public void AddCharge()
	{
		stats.ChargeCount++;
	}

	/// <summary>
	/// Adds a max level.
	/// </summary>
	public void AddMaxLevel()
	{
		stats.MaxLevelCount++;
	}

	/// <summary>
	/// Adds a completed level.
	/// </summary>
	public void AddLevelComplete()
	{
		stats.LevelComplete++;
	}

	/// <summary>
	/// Finish level with 3 stars.
	/// </summary>
	public void AddThreeStar()
	{
		stats.ThreeStar++; 
	}
	/// <summary>
	/// The charge value.
	/// </summary>
	/// <param name="value">Value.</param>
	public void AddChargeValue(int value)
	{
		stats.ChargeValue += value;
	}

	/// <summary>
	/// The fail score.
	/// </summary>
	public void FailScore()
	{
	}

	#endregion
    #region private methods
	/// <summary>
	/// Checks the succession.
	/// </summary>
    private void CheckSuccession()
    {
        // Only a jump not marked failed pays out experience and adds airtime; both paths hide the
        // score displays and reset.
        if (!jumpFailed)
        {
	        stats.AirTime += airTime;
	        GameManager.UpdateExperience(airScore + spinScore + wheelieScore);
	        GameManager.UpdateAchievements(stats);
            GameEvents.instance.AirScoreTrigger(false);
            GameEvents.instance.SpinScoreTrigger(false);
			GameEvents.instance.ScoreSuccesfull();
        } 
        else
        {
            GameEvents.instance.AirScoreTrigger(false);
            GameEvents.instance.SpinScoreTrigger(false);
        }
		ResetScore();
    }

	/// <summary>
	/// Updates the achievements in invoke.
	/// </summary>
	private void UpdateAchievementsInvoke()
	{
		// Distance since the last tick is divided by 50 before being counted as meters.
		stats.MetersTravelled += Mathf.Abs((lastPosition - myTransform.position.x)/50);
		GameManager.UpdateAchievements(stats);
		lastPosition = myTransform.position.x;
	}

    /// <summary>
    /// Resets the score calculator.
    /// </summary>
    private void ResetScore()
    {
        airScore = 0;
        airTime = 0;
        spinScore = 0;
        wheelieScore = 0;
        checkInterval = 0;
	    Scoring = false;
	    jumpFailed = false;
    }
    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        // Bought single-run items are consumed when the car goes away; extra time is kept during a
        // boss battle.
        if (GameInfo.MagnetEnabled)
        {
            GameInfo.GetFreakItem(Enums.FreakItem.Magnet).Buy = false;
        }
        if (GameInfo.BallonEnabled)
        {
            GameInfo.GetFreakItem(Enums.FreakItem.ballon).Buy = false;
        }
        if (GameInfo.ExtraTimeEnabled && !GameInfo.BossBattle)
        {
            GameInfo.GetFreakItem(Enums.FreakItem.ExtraTime).Buy = false;
        }

		if (startPosition > 0)
		{
			stats.MetersTravelled += GameManager.CalculateDistance(lastPosition, myTransform.position.x);
		}
		// Writes the accumulated stats back so the progression system sees this run's totals.
		PlayerProgression.Stats = stats;
    }  
    #endregion
}
