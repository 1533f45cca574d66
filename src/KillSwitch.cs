/*
 * Kills the player with an explosion when part of the car stays inside this trigger for dyingDelay
 * seconds, ignoring colliders whose parent is tagged shipment. OnTriggerStay2D starts a delayed
 * coroutine, OnTriggerExit2D cancels it, and waitToDie checks the flag again before calling Die
 * and deactivating the switch.
 */
using UnityEngine;
using System.Collections;

public class KillSwitch : MonoBehaviour {

    private bool inDeadZone;
    public float dyingDelay = 1f;

    
    void OnTriggerStay2D(Collider2D other)
    {
        if(other.transform.root.tag == "Car Container" && !inDeadZone && other.transform.parent.tag != "shipment")
        {
            // The flag stops Stay, which fires on every physics step, from starting a second
            // coroutine.
            inDeadZone = true;
            StartCoroutine("waitToDie", dyingDelay);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.root.tag == "Car Container" && inDeadZone && other.transform.parent.tag != "shipment")
        {
            inDeadZone = false;
            StopCoroutine("waitToDie");
        }
    }

    IEnumerator waitToDie(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // Leaving early stops this wait and spares the car.
        if (inDeadZone)
        {
            IngameCharacterController.instance.Die(Enums.DeathType.Explode);
            gameObject.SetActive(false);
        }
    }
}
