/*
 * Fills the stats labels from PlayerProgression.Stats each time the panel is enabled, so reopening
 * it shows current values.
 */
using UnityEngine;

public class StatsContainer : MonoBehaviour
{
    public TextMesh OverallGameTime;
    public TextMesh AirTime;
    public TextMesh MetersTravelled;
    public TextMesh FrontFlips;
    public TextMesh BackFlips;
    public TextMesh Deaths;

    void OnEnable()
    {
        OverallGameTime.text = BellariaUtils.GetClockFormat(PlayerProgression.Stats.OverallGametime, Enums.ClockFormat.Casual);
        AirTime.text = BellariaUtils.GetClockFormat(PlayerProgression.Stats.AirTime, Enums.ClockFormat.Casual);
        // Two decimals with a metre suffix: 1234.5 becomes "1234.50 m".
        MetersTravelled.text = PlayerProgression.Stats.MetersTravelled.ToString("0.00") + " m";
        FrontFlips.text = PlayerProgression.Stats.FrontFlips.ToString();
        BackFlips.text = PlayerProgression.Stats.BackFlips.ToString();
        Deaths.text = PlayerProgression.Stats.Deaths.ToString();
    }
}
