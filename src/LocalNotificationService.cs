using UnityEngine;

#if UNITY_ANDROID
#endif

using System;

public class LocalNotificationService
{
    private static LocalNotificationService instance = null;
    public static LocalNotificationService Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalNotificationService();
            }
            return instance;
        }
    }

    private void OnNotificationIdLoaded(int notificationid)
    {
        UnityEngine.Debug.Log("App was laucnhed with notification id: " + notificationid);
    }

    public void ScheculeLocalNotification(int id, string title, string message, int timeInSeconds)
    {
        LocalNotificationManager.ScheduleNotification(id, title, message, timeInSeconds);
    }

    public void CancelScheculedLocalNotification(int id)
    {
        LocalNotificationManager.CancelNotification(id);
    }

    /// <summary>
    /// Schedules a reminder notification one day from now
    /// </summary>
    public void SetAwayLocalNotification()
    {
        CancelScheculedLocalNotification((int)Enums.NotificationType.LongTimeNoSee);
        TimeSpan ts = (DateTime.UtcNow.AddDays(1)).Subtract(DateTime.UtcNow);
        ScheculeLocalNotification((int)Enums.NotificationType.LongTimeNoSee, "大头赛车", Translatable.GetTranslation("Common.AwayNotification", false), (int)ts.TotalSeconds);
    }

    public int GetSecondsFromMinutesAndSeconds(int minutes, int seconds)
    {
        return minutes * 60 + seconds;
    }


}
