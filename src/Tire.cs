using System.Collections.Generic;
using UnityEngine;
using System.Timers;

/// <summary>
/// Detects ground contact per wheel and updates the shared CarInfo air and wheelie flags.
/// </summary>
public class Tire : MonoBehaviour
{
    #region private vars
    /// <summary>
    /// The type of the tire.
    /// </summary>
    private string currentTire;

    /// <summary>
    /// The is air.
    /// </summary>
    private bool inAir;

    /// <summary>
    /// The air time of rear tire
    /// </summary>
    private float rearAirTime;
    /// <summary>
    /// The air time of front tire.
    /// </summary>
    private float frontAirTime;

    /// <summary>
    /// The ingame character controller.
    /// </summary>
    private IngameCharacterController ingameCharacterController;

    /// <summary>
    /// The first lookup table.
    /// </summary>
    private static Dictionary<string, int> rwheel;

    /// <summary>
    /// The second lookup table.
    /// </summary>
    private static Dictionary<string, int> fwheel;

    /// <summary>
    /// The third lookup table.
    /// </summary>
    private static Dictionary<string, int> bwheel;
    #endregion

    #region Unity methods
    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        ingameCharacterController = FindObjectOfType<IngameCharacterController>();
        // The object's tag decides whether this behaves as a front or rear tire; other tags only
        // set the shared flags.
        currentTire = tag;
        // Ground distance is probed five times per second, not every frame.
        InvokeRepeating("RayCast", 0, 0.2f);
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        rearAirTime += Time.deltaTime;
        frontAirTime += Time.deltaTime;
    }

    /// <summary>
    /// On collision enter event.
    /// </summary>
    /// <param name="coll">The collision</param>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Touching terrain or a board also starts the run and clears the air state for the whole
        // car.
        if (coll.gameObject.CompareTag("terrain") || coll.gameObject.CompareTag("board"))
        {
            GameManager.IsRunning = true;
            CarInfo.isAir = false;
            ingameCharacterController.Land();
            switch (currentTire)
            {
                case "front_tire":
                    frontAirTime = 0;
                    CarInfo.isWheeling = false;
                    CarInfo.isFrontAir = false;
                    break;
                case "rear_tire":
                    rearAirTime = 0;
                    CarInfo.isRearWheeling = false;
                    CarInfo.isRearAir = false;
                    break;
            }
        }
    }
    /// <summary>
    /// On collision stay event.
    /// </summary>
    /// <param name="coll">The collision</param>
    private void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("terrain") || coll.gameObject.CompareTag("board"))
        {
            // Repeated on stay so the flags are reset every physics step while the wheel rests on
            // the ground.
            GameManager.IsRunning = true;
            CarInfo.isAir = false;
            ingameCharacterController.Land();
            switch (currentTire)
            {
                case "front_tire":
                    frontAirTime = 0;
                    CarInfo.isWheeling = false;
                    CarInfo.isFrontAir = false;
                    break;
                case "rear_tire":
                    rearAirTime = 0;
                    CarInfo.isRearWheeling = false;
                    CarInfo.isRearAir = false;
                    break;
            }
        }
    }
    #endregion

    #region Other methods
    /// <summary>
    /// Does the ray cast.
    /// </summary>
    private void RayCast()
    {
        int layerMask = LayerMask.NameToLayer("Default");
        // The mask excludes every listed layer, so the ray only hits objects on other layers.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up, Mathf.Infinity, ~LayerMask.GetMask("Default", "TransparentFx", "Ignore Raycast", "Water", "UI", "Magnet", "Wheel", "Frame", "Head", "NewDude", "Scroll", "AiWheel", "AiFrame", "AiHead", "Token", "PickupBasket", "BackCounterArea", "Sacks", "MovingObstacles", "Terrain"));
        if (hit.collider != null)
        {
            var distance = Vector2.Distance(hit.point, transform.position);
            switch (currentTire)
            {
                case "front_tire":
                    // A wheel is airborne when ground is more than 1 unit below and it has gone
                    // 0.01 s without contact.
                    if (distance > 1f && frontAirTime > 0.01f)
                    {
                        CarInfo.isFrontAir = true;
                    }
                    break;
                case "rear_tire":
                    if (distance > 1f && rearAirTime > 0.01f)
                    {
                        CarInfo.isRearAir = true;
                    }
                    break;
            }
            // One wheel up while the other stays down counts as a wheelie on that side.
            if (CarInfo.isFrontAir && !CarInfo.isRearAir)
            {
                CarInfo.isWheeling = true;
            }
            else if (!CarInfo.isFrontAir && CarInfo.isRearAir)
            {
                CarInfo.isRearWheeling = true;
            }
        }
    }
    #endregion
}
