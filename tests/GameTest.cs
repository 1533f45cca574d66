using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start, as the example does, on a fresh data folder.
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected readonly StringWriter Errors = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Player.Log = null;
		Player.ErrorLog = Errors;
		Player.StackTraces = true;
		Program.RegisterScenes();
		Restart(false);
	}

	// A new process: the engine and every static of the game and its stand-ins start over; the data folder stays.
	protected void Restart(bool start = true)
	{
		Player.Reset();
		foreach (Type t in typeof(PlayerProgression).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// The type's static initializer runs again (reflection would not run it twice).
			if (t.TypeInitializer != null) unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
		if (start)
		{
			Player.LoadScene("SplashScene");
			Player.Run(3);
		}
	}

	// A player past the tutorials, with the starter car: the first start's progress saved so, then the game started
	// again and Play tapped once the SDK has signed in.
	protected void StartVeteran()
	{
		Restart();
		PlayerProgression.TutorialCompleted = PlayerProgression.ShopTutorialCompleted = PlayerProgression.ComposeTutorialCompleted =
			PlayerProgression.CharacterTutorialCompleted = PlayerProgression.AchievementTutorialCompleted = true;
		BellariaUtils.SavePlayerData();
		Restart();
		Tap("play_button", 2);
	}

	// Taps the active object with that name or tag, and lets the game run, as the example's `tap` does.
	protected void Tap(string nameOrTag, float seconds = 1)
	{
		Program.Command("tap " + nameOrTag);
		Player.Run(seconds);
	}

	protected GameObject Find(string nameOrTag) => Player.Lookup(nameOrTag);

	// No script threw since the test began.
	protected void AssertNoErrors() => Assert.True(Errors.ToString() == "", Errors.ToString());

	protected string SaveFile => File.ReadAllText(Path.Combine(DataPath, "playerdata.dat"));

	public void Dispose()
	{
		Player.Reset();
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
