/*
 * Each unpaused frame, shows one of three player icons on the radar. The red icon appears when the
 * torch icon is active and within 0.5 of the player's x, the dead icon once the game reports
 * death, and the normal icon otherwise. OnEnable loads the current character's sprite into each
 * icon.
 */
using UnityEngine;

public class RadarPlayer : MonoBehaviour {

    public GameObject TorchIcon;
    public GameObject NormalPlayerIcon;
    public GameObject RedPlayerIcon;
    public GameObject DeadPlayerIcon;
    public Sprite[] NormalSprites;
    public Sprite[] RedSprites;
    public Sprite[] DeadSprites;

    void Update()
    {
        if (!GameManager.IsPaused)
        {

            if (TorchIcon.transform.localPosition.x + 0.5f > this.transform.localPosition.x && !GameManager.IsDead && TorchIcon.activeSelf)
            {
                NormalPlayerIcon.SetActive(false);
                RedPlayerIcon.SetActive(true);
                DeadPlayerIcon.SetActive(false);
            }
            else if (!GameManager.IsDead)
            {
                NormalPlayerIcon.SetActive(true);
                RedPlayerIcon.SetActive(false);
                DeadPlayerIcon.SetActive(false);
            }
            else
            {
                NormalPlayerIcon.SetActive(false);
                RedPlayerIcon.SetActive(false);
                DeadPlayerIcon.SetActive(true);
            }
        }
    }

    void OnEnable()
    {
        // The character ID is narrowed to a byte and used to index all three sprite arrays, so
        // each array needs an entry for every character ID.
        int charId = (byte)GameInfo.CurrentCharacter.ID;
        NormalPlayerIcon.GetComponent<SpriteRenderer>().sprite = NormalSprites[charId];
        RedPlayerIcon.GetComponent<SpriteRenderer>().sprite = RedSprites[charId];
        DeadPlayerIcon.GetComponent<SpriteRenderer>().sprite = DeadSprites[charId];
    }
}
