// Stand-in for the audio toolkit (SingletonMonoBehaviour, AudioController): a device stand-in that keeps
// what is playing. A sound plays until it is stopped; one music plays at a time; music changes are printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>The live T in the scene, else null.</summary>
	public static T Instance { get { return Player.Find<T>(); } }
}

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	public static readonly HashSet<string> sounds = new HashSet<string>();
	public static string music = string.Empty;
	public static bool paused;
	static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

	public static void Play(string sound) { sounds.Add(sound); }
	public static void Stop(string sound) { sounds.Remove(sound); }
	public static void Stop(string sound, float fade_out) { Stop(sound); }
	public static bool IsPlaying(string sound) { return sounds.Contains(sound) || music == sound; }

	public static void PlayMusic(string name) { PlayMusic(name, 1f); }

	public static void PlayMusic(string name, float volume)
	{
		music = name;
		Console.WriteLine("[audio] music " + name);
	}

	public static void StopMusic() { StopMusic(0f); }

	public static void StopMusic(float fade_out)
	{
		if(music != string.Empty) Console.WriteLine("[audio] music " + music + " stopped");
		music = string.Empty;
	}

	public static void PauseAll() { paused = true; Console.WriteLine("[audio] paused"); }
	public static void UnpauseAll() { paused = false; Console.WriteLine("[audio] resumed"); }
	public static void SetCategoryVolume(string category, float volume) { volumes[category] = volume; }
}
