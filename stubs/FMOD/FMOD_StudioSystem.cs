// Stands in for the FMOD Studio 1.x Unity integration (FMODAsset, FMOD_StudioSystem): hands out event instances, plays no sound.
using UnityEngine;

// An event reference assigned in the inspector.
public class FMODAsset : ScriptableObject
{
}

public class FMOD_StudioSystem : MonoBehaviour
{
	private static FMOD_StudioSystem sInstance;

	// Created on first use on its own object, kept across scene loads.
	public static FMOD_StudioSystem instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject go = new GameObject("FMOD_StudioSystem");
				sInstance = go.AddComponent<FMOD_StudioSystem>();
				DontDestroyOnLoad(go);
			}
			return sInstance;
		}
	}

	public FMOD.Studio.EventInstance GetEvent(FMODAsset asset) => new FMOD.Studio.EventInstance { Name = asset.name };

	public void PlayOneShot(FMODAsset asset, Vector3 position)
	{
	}
}
