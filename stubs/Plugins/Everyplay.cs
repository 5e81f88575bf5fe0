// Stand-in for the Everyplay recording SDK: nothing is filmed; it keeps the recording's state,
// length and metadata, and playing the last recording says what was recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay
{
	/// <summary>Set by the host for a device without recording support.</summary>
	public static bool unsupported;
	static bool recording, paused;
	static float started, length;
	static Dictionary<string, object> metadata = new Dictionary<string, object>();
	static string lastRecording;

	public static bool IsSupported() => !unsupported;

	public static void StartRecording()
	{
		if (unsupported) return;
		recording = true; paused = false; length = 0; started = Time.time;
		metadata = new Dictionary<string, object>();
		Console.WriteLine("[Everyplay] recording started");
	}

	public static void PauseRecording()
	{
		if (!recording || paused) return;
		paused = true; length += Time.time - started;
		Console.WriteLine("[Everyplay] recording paused");
	}

	public static void ResumeRecording()
	{
		if (!recording || !paused) return;
		paused = false; started = Time.time;
		Console.WriteLine("[Everyplay] recording resumed");
	}

	public static void SetMetadata(string key, object value)
	{
		metadata[key] = value;
		Console.WriteLine("[Everyplay] metadata " + key + " = " + value);
	}

	public static void StopRecording()
	{
		if (!recording) return;
		if (!paused) length += Time.time - started;
		recording = false;
		lastRecording = string.Format("{0:F1} s of play", length) + string.Concat(metadata.Select(m => ", " + m.Key + " " + m.Value));
		Console.WriteLine("[Everyplay] recording stopped: " + lastRecording);
	}

	public static void PlayLastRecording() =>
		Console.WriteLine("[Everyplay] " + (lastRecording == null ? "no recording to play" : "playing last recording: " + lastRecording));
}
