using System;

/// <summary>
/// A time-limited gift pack or event, as the server's giftpackSetting sends it; SerializableGiftPack
/// is its save-file form. It shows between startTime and endTime, at most maxReclaim times, and a
/// cyclic pack only inside its cycle window.
/// </summary>
public class GiftPack
{
    /// <summary>
    /// Cast from the server's CT number: 0 = None, 1 = Daily, 2 = Weekly.
    /// </summary>
    public enum cycleType
    {
        /// <summary>
        /// Open for the whole of startTime to endTime.
        /// </summary>
        None,
        /// <summary>
        /// Open every day from the time of day of cycleStartTime to that of cycleEndTime.
        /// </summary>
        Daily,
        /// <summary>
        /// Open every week from the weekday and time of cycleStartTime to those of cycleEndTime.
        /// </summary>
        Weekly
    }

    // Name for finding from json data, and the key in PlayerProgression.Events.
    public string name;
    public int productId;
    public int maxReclaim;
    public int reclaimed;

    public DateTime startTime { get; private set; }
    public DateTime endTime { get; private set; }
    public cycleType cycle { get; private set; }
    public DateTime cycleStartTime { get; private set; }
    public DateTime cycleEndTime { get; private set; }

    public GiftPack(string name, int productId, DateTime startTime, DateTime endTime, cycleType cycle, DateTime cycleStartTime, DateTime cycleEndTime, int maxReclaim, int reclaimed)
    {
        this.name = name;
        this.productId = productId;
        this.startTime = startTime;
        this.endTime = endTime;
        this.cycle = cycle;
        this.cycleStartTime = cycleStartTime;
        this.cycleEndTime = cycleEndTime;
        this.maxReclaim = maxReclaim;
        this.reclaimed = reclaimed;
    }

    /// <summary>
    /// True once endTime has passed; such packs are not saved any more.
    /// </summary>
    public bool OutOfDate()
    {
        return DateTime.Now > endTime;
    }

    /// <summary>
    /// True while the pack may be shown: inside startTime to endTime and its cycle window, and
    /// reclaimed below maxReclaim.
    /// </summary>
    public bool checkEnable()
    {
        DateTime now = DateTime.Now;
        if (now < startTime || now > endTime)
            return false;
        if (reclaimed >= maxReclaim)
            return false;

        switch (cycle)
        {
        case cycleType.Daily:
            return InWindow(now.TimeOfDay, cycleStartTime.TimeOfDay, cycleEndTime.TimeOfDay);
        case cycleType.Weekly:
            return InWindow(WeekTime(now), WeekTime(cycleStartTime), WeekTime(cycleEndTime));
        default:
            return true;
        }
    }

    private static TimeSpan WeekTime(DateTime time)
    {
        return TimeSpan.FromDays((int)time.DayOfWeek) + time.TimeOfDay;
    }

    /// <summary>
    /// A window whose end comes before its start runs over midnight (or over the week's end).
    /// </summary>
    private static bool InWindow(TimeSpan now, TimeSpan start, TimeSpan end)
    {
        if (start <= end)
            return now >= start && now <= end;
        return now >= start || now <= end;
    }
}
