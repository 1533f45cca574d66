/*
 * Fills the level-start dialog from the current checkpoint's data each time it is enabled. Every
 * star and challenge tick is hidden first, then lit again for each objective marked Done. After
 * that the challenge texts, best time, level number, fuel cost and first-completion reward tip are
 * written in. Stars follow objective type: Completed lights the first, FastTime the second, and
 * NoDamage or BallSack the third, which also sets the third challenge's icon. RefreshTimeText
 * rewrites only the time challenge text.
 */
using UnityEngine;

public class LevelDialog : MonoBehaviour {

	/// <summary>
	/// Icons for the third challenge slot, picked by which objective kind the checkpoint has.
	/// </summary>
	public Sprite NoDamageIcon;
	public Sprite BallSackIcon;
	void OnEnable()
	{
        // Everything is hidden before the loop so that a star lit during an earlier enable does
        // not stay on for a checkpoint whose objective is not Done.
        transform.FindChild("1st Star Sprite").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("2nd Star Sprite").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = false;

        transform.FindChild("Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
        transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = false;
		// Objectives of other types are skipped. If two share a type, the later one's text wins,
		// and a star once lit stays lit.
		foreach(Objective ob in GameInfo.CurrentCheckpointData.Objectives)
		{
			if(ob is Completed)
			{
				if(ob.Done)
				{
                    transform.FindChild("1st Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 1/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			else if(ob is FastTime)
			{
				if(ob.Done)
				{
                    transform.FindChild("2nd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 2/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
				}
                // The requirement is formatted as a basic clock and ExtraTimeText is appended
                // after it. The result, led by a space, becomes the argument to the BeatTime key.
                transform.FindChild("Challenge 2/Challenge Text").GetComponent<Translatable>().SetText("Challenge.BeatTime", " " + BellariaUtils.GetClockFormat((ob as FastTime).Requirement, Enums.ClockFormat.Basic) + GameInfo.ExtraTimeText);
			}
			else if(ob is NoDamage)
			{
				if(ob.Done)
				{
                    transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
				}
                string text = Translatable.GetTranslation("Challenge.NoDamage");
                transform.FindChild("Challenge 3/Challenge Text").GetComponent<Translatable>().SetText(text);
                transform.FindChild("Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = NoDamageIcon;
			}
			else if(ob is BallSack)
			{
				if(ob.Done)
				{
                    transform.FindChild("3rd Star Sprite").GetComponent<SpriteRenderer>().enabled = true;
                    transform.FindChild("Challenge 3/Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = true;
				}
                // Requirement is cast to int, so 5.0 shows as 5 and any fractional part is
                // dropped.
                string text = Translatable.GetTranslation("Challenge.DeliverSacks_1", ((int)(ob as BallSack).Requirement).ToString());
                transform.FindChild("Challenge 3/Challenge Text").GetComponent<Translatable>().SetText(text);
                transform.FindChild("Challenge 3/Challenge Icon").GetComponent<SpriteRenderer>().sprite = BallSackIcon;
			}
		}
        GameObject buyCreditsButton = transform.FindChild("Buy Credits Button").gameObject;
        GameObject buyPartButton = transform.FindChild("Buy Item Button").gameObject;
        GameObject playButton = transform.FindChild("Play Button").gameObject;
        GameObject bestTimeText = transform.FindChild("Best Time Text").gameObject;
        GameObject bestTime = transform.FindChild("Best Time").gameObject;
        GameObject levelNumber = transform.FindChild("Number Text").gameObject;
        // A best time of 0 is treated as no time at all, so the label and value are blanked rather
        // than showing a zero clock.
        if (GameInfo.CurrentCheckpointData.BestTime != 0)
        {
            bestTimeText.GetComponent<Translatable>().SetText("UI.BestTime", "");
            bestTime.GetComponent<TextMesh>().text = BellariaUtils.GetClockFormat(GameInfo.CurrentCheckpointData.BestTime, Enums.ClockFormat.WatchClock);
        }
        else
        {
            bestTimeText.GetComponent<Translatable>().SetText("", "");
            bestTime.GetComponent<TextMesh>().text = "";
		}
        levelNumber.GetComponent<TextMesh>().text = GameInfo.CurrentCheckpoint.ToString();
        GameObject fuelCost = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Cost Text").gameObject;
        GameObject fuelIcon = transform.FindChild("Play Button/Play Checkpoint Sprite/Fuel Icon").gameObject;
        if (!PlayerProgression.UnlimitedFuel)
        {
            fuelCost.SetActive(true);
            fuelIcon.SetActive(true);
            fuelCost.GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
        }
        else
        {
            fuelCost.SetActive(false);
            fuelIcon.SetActive(false);
        }
        // Only the play button is left active; both buy buttons are hidden whenever the dialog
        // opens.
        buyCreditsButton.SetActive(false);
        buyPartButton.SetActive(false);
        playButton.SetActive(true);
        showReward(GameInfo.CurrentCheckpointData.RandomPart, GameInfo.CurrentCheckpointData.reward);
	}

    /// <summary>
    /// A random reward shows a placeholder image and a generic tip. Otherwise the part's sprite is
    /// taken from the first child of the prefab loaded from Resources at reward.path, and its name
    /// comes from translations.
    /// </summary>
    private void showReward(bool random, VehiclePart reward)
    {
        if (random)
        {
            transform.FindChild("Tip_Reward/vehicle_position/image").gameObject.SetActive(false);
            transform.FindChild("Tip_Reward/vehicle_position/unkownImage").gameObject.SetActive(true);
            string tip = Translatable.GetTranslation("Tip.3StarFirstTime_Random");
            transform.FindChild("Tip_Reward/Tip_text").GetComponent<Translatable>().SetText(tip);
        }
        else
        {
            transform.FindChild("Tip_Reward/vehicle_position/image").gameObject.SetActive(true);
            transform.FindChild("Tip_Reward/vehicle_position/unkownImage").gameObject.SetActive(false);
            GameObject partPrefab = Resources.Load(reward.path) as GameObject;
            Sprite partSprite = partPrefab.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
            transform.FindChild("Tip_Reward/vehicle_position/image").GetComponent<SpriteRenderer>().sprite = partSprite;

            // The name is the level translation followed directly by the part-code translation,
            // with no separator, and is passed into the 3StarFirstTime tip.
            string partName = Translatable.GetTranslation("Common." + reward.partLevel);
            partName += Translatable.GetTranslation("Compose.partCode_" + reward.partCode);
            string tip = Translatable.GetTranslation("Tip.3StarFirstTime", partName);
            transform.FindChild("Tip_Reward/Tip_text").GetComponent<Translatable>().SetText(tip);
        }
        

    }
    /// <summary>
    /// Finds the first FastTime objective and writes the same text OnEnable does. The cast result
    /// is used directly, so the checkpoint needs such an objective.
    /// </summary>
    public void RefreshTimeText()
    {
        Objective ob = GameInfo.CurrentCheckpointData.Objectives.Find(x => x is FastTime);
        transform.FindChild("Challenge 2/Challenge Text").GetComponent<Translatable>().SetText("Challenge.BeatTime", " " + BellariaUtils.GetClockFormat((ob as FastTime).Requirement, Enums.ClockFormat.Basic) + GameInfo.ExtraTimeText);
    }
}
