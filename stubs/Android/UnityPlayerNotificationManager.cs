// Stands in for the Android local-notification plug-in (com.pelvonia.freak.UnityPlayerNotificationManager): records each notification and prints one line, shows nothing.
using System;
using System.Collections.Generic;

namespace com.pelvonia.freak
{
	public class UnityPlayerNotificationManager
	{
		// Notifications waiting to be shown ("title: message"), by id; a new one with the same id replaces the old.
		public static readonly Dictionary<int, string> Scheduled = new Dictionary<int, string>();

		public static void ScheduleNotification(string title, string message, int seconds, int id, string icon, string sound, bool vibrate, bool lights, string bigIcon)
		{
			Scheduled[id] = title + ": " + message;
			Console.WriteLine("notification " + id + " in " + seconds + "s: " + Scheduled[id]);
		}

		public static void CancelNotification(int id)
		{
			Scheduled.Remove(id);
		}
	}
}
