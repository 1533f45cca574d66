// Stands in for the Android local-notification plug-in (com.pelvonia.freak.UnityPlayerNotificationManager): records each notification and prints one line, shows nothing.
using System;
using System.Collections.Generic;

namespace com.pelvonia.freak
{
	public class UnityPlayerNotificationManager
	{
		public class Notification
		{
			public int Id;
			public string Title;
			public string Message;
			public DateTime Due;
		}

		// Notifications waiting to be shown, by id; a new one with the same id replaces the old.
		public static readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

		public static void ScheduleNotification(string title, string message, int seconds, int id, string icon, string sound, bool vibrate, bool lights, string bigIcon)
		{
			lock (Scheduled)
			{
				Scheduled[id] = new Notification { Id = id, Title = title, Message = message, Due = DateTime.Now.AddSeconds(seconds) };
			}
			Console.WriteLine("notification " + id + " in " + seconds + "s: " + title + ": " + message);
		}

		public static void CancelNotification(int id)
		{
			lock (Scheduled)
			{
				Scheduled.Remove(id);
			}
		}
	}
}
