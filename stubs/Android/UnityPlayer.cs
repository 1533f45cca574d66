// Stands in for the Unity player's Java classes (com.unity3d.player.UnityPlayer and its activity): runOnUiThread runs the task at once.
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class UnityPlayerActivity
	{
		public void runOnUiThread(AndroidJavaRunnable task)
		{
			task();
		}
	}
}
