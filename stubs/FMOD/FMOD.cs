// Stands in for the FMOD Studio 1.x low-level and Studio API (FMOD.RESULT, FMOD.Channel, FMOD.Studio.*): keeps each event's state, plays no sound.
using System.Collections.Generic;

namespace FMOD
{
	public enum RESULT
	{
		OK,
		ERR_INVALID_HANDLE,
		ERR_EVENT_NOTFOUND,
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

	public enum PLAYBACK_STATE
	{
		PLAYING,
		SUSTAINING,
		STOPPED,
		STARTING,
		STOPPING,
	}

	public class ParameterInstance
	{
		public string Name { get; private set; }
		private float value;

		internal ParameterInstance(string name)
		{
			Name = name;
		}

		public RESULT setValue(float value)
		{
			this.value = value;
			return RESULT.OK;
		}

		public RESULT getValue(out float value)
		{
			value = this.value;
			return RESULT.OK;
		}
	}

	// One playing instance of an event. Without sound banks an event never ends by itself: it plays
	// until stopped.
	public class EventInstance
	{
		public string Path { get; private set; }
		public int StartCount { get; private set; }
		public bool Released { get; private set; }

		private PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
		private bool paused;
		private float volume = 1f;
		private readonly Dictionary<string, ParameterInstance> parameters = new Dictionary<string, ParameterInstance>();

		internal EventInstance(string path)
		{
			Path = path;
		}

		public RESULT start()
		{
			if (Released) return RESULT.ERR_INVALID_HANDLE;
			state = PLAYBACK_STATE.PLAYING;
			StartCount++;
			return RESULT.OK;
		}

		public RESULT stop(STOP_MODE mode)
		{
			if (Released) return RESULT.ERR_INVALID_HANDLE;
			state = PLAYBACK_STATE.STOPPED;
			return RESULT.OK;
		}

		public RESULT release()
		{
			if (Released) return RESULT.ERR_INVALID_HANDLE;
			Released = true;
			return RESULT.OK;
		}

		public RESULT getPlaybackState(out PLAYBACK_STATE state)
		{
			state = this.state;
			return Released ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
		}

		public RESULT setPaused(bool paused)
		{
			if (Released) return RESULT.ERR_INVALID_HANDLE;
			this.paused = paused;
			return RESULT.OK;
		}

		public RESULT getPaused(out bool paused)
		{
			paused = this.paused;
			return Released ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
		}

		public RESULT setVolume(float volume)
		{
			if (Released) return RESULT.ERR_INVALID_HANDLE;
			this.volume = volume;
			return RESULT.OK;
		}

		public RESULT getVolume(out float volume)
		{
			volume = this.volume;
			return Released ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
		}

		// Events have no authored parameter list here, so any name gets a parameter starting at 0.
		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			if (Released)
			{
				instance = null;
				return RESULT.ERR_INVALID_HANDLE;
			}
			if (!parameters.TryGetValue(name, out instance))
			{
				instance = new ParameterInstance(name);
				parameters.Add(name, instance);
			}
			return RESULT.OK;
		}
	}
}
