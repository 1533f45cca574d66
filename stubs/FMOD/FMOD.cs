// Stands in for the FMOD Studio 1.x low-level and Studio API (FMOD.RESULT, FMOD.Channel, FMOD.Studio.*): keeps each event's state and writes its starts and pauses to the log, plays no sound.
namespace FMOD
{
	public enum RESULT
	{
		OK,
	}

	// Low-level channel handle; declared by the scripts but never used.
	public class Channel
	{
	}
}

namespace FMOD.Studio
{
	public enum STOP_MODE
	{
		ALLOWFADEOUT,
		IMMEDIATE,
	}

	// Declared by the scripts but never read.
	public enum PLAYBACK_STATE
	{
	}

	public class ParameterInstance
	{
		public float Value;

		public RESULT setValue(float value)
		{
			Value = value;
			return RESULT.OK;
		}
	}

	// One instance of an event: with no sound device it only keeps the state the scripts set.
	public class EventInstance
	{
		public bool Started, Paused, Released;
		public float Volume = 1;
		// The event's asset name; the log tells when the event starts and when it pauses or plays on.
		public string Name;
		public readonly System.Collections.Generic.Dictionary<string, ParameterInstance> Parameters = new System.Collections.Generic.Dictionary<string, ParameterInstance>();

		public RESULT start()
		{
			Started = true;
			Log("plays");
			return RESULT.OK;
		}

		public RESULT stop(STOP_MODE mode)
		{
			Started = false;
			return RESULT.OK;
		}

		public RESULT release()
		{
			Released = true;
			return RESULT.OK;
		}

		public RESULT setPaused(bool paused)
		{
			if (paused != Paused) Log(paused ? "paused" : "plays");
			Paused = paused;
			return RESULT.OK;
		}

		private void Log(string state)
		{
			System.Console.WriteLine("sound " + Name + " " + state);
		}

		public RESULT setVolume(float volume)
		{
			Volume = volume;
			return RESULT.OK;
		}

		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			if (!Parameters.TryGetValue(name, out instance)) Parameters[name] = instance = new ParameterInstance();
			return RESULT.OK;
		}
	}
}
