// Stands in for the FMOD Studio 1.x Unity integration (FMODAsset, FMOD_StudioSystem): hands out event instances and records one-shots, plays no sound.
using System.Collections.Generic;
using UnityEngine;

// An event reference assigned in the inspector.
public class FMODAsset : ScriptableObject
{
	public string path;
	public string id;
}

public class FMOD_StudioSystem : MonoBehaviour
{
	private static FMOD_StudioSystem sInstance;

	// Every event instance handed out, and the path of every one-shot played, in order.
	public readonly List<FMOD.Studio.EventInstance> Events = new List<FMOD.Studio.EventInstance>();
	public readonly List<string> OneShots = new List<string>();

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

	public FMOD.Studio.EventInstance GetEvent(FMODAsset asset)
	{
		return GetEvent(PathOf(asset));
	}

	public FMOD.Studio.EventInstance GetEvent(string path)
	{
		FMOD.Studio.EventInstance e = new FMOD.Studio.EventInstance(path);
		Events.Add(e);
		return e;
	}

	public void PlayOneShot(FMODAsset asset, Vector3 position)
	{
		PlayOneShot(PathOf(asset), position);
	}

	public void PlayOneShot(string path, Vector3 position)
	{
		OneShots.Add(path);
	}

	// An asset left unassigned (or a blank placeholder) is named by its object name.
	private static string PathOf(FMODAsset asset)
	{
		if (asset == null) return string.Empty;
		return !string.IsNullOrEmpty(asset.path) ? asset.path : (asset.name ?? string.Empty);
	}
}
