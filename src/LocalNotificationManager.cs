/*
 * Schedules and cancels Android local notifications by calling static methods of a Java class
 * through a cached proxy object. On any other platform every call returns at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalNotificationManager
{
	
	private const string NOTIFICATIONCLASSNAME = "com.pelvonia.freak.UnityPlayerNotificationManager";
	
	public static void ScheduleNotification(int id, string title, string message, int timeInSeconds)
	{
		// The Java method receives title, message, delay in seconds and id in that order, followed
		// by fixed extra arguments.
		CallStatic(NOTIFICATIONCLASSNAME, "ScheduleNotification", title, message, timeInSeconds, id, "androidnative_icon", string.Empty, true, false, string.Empty);
	}
	
	public static void CancelNotification(int id)
	{
		CallStatic(NOTIFICATIONCLASSNAME, "CancelNotification", id);
	}
	
	static Dictionary<string, AndroidJavaObject> pool = new Dictionary<string, AndroidJavaObject>();
	
	private static void CallStatic(string className, string methodName, params object[] args)
	{
		if( Application.platform != RuntimePlatform.Android ) return;
		Debug.Log("AN: Using proxy for class: " + className + " method:" + methodName);
		try
		{
			
			AndroidJavaObject bridge;
			// One AndroidJavaObject per class name is kept in pool and reused on later calls.
			if ( pool.ContainsKey(className) ){
				bridge = pool[className];
			} else {
				bridge = new AndroidJavaObject(className);
				pool.Add(className, bridge);
			}
			
			AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			// The static call runs on the Android UI thread; exceptions raised while setting it up
			// are logged as warnings and not rethrown.
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
				bridge.CallStatic(methodName, args );
			}));
		} catch(System.Exception ex) {
			Debug.LogWarning(ex.Message);
		}
	}
}
