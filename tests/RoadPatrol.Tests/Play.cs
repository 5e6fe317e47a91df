using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh game started as the example starts it, driven by the example's own commands.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "roadpatrol-test-" + Guid.NewGuid().ToString("N"));

	protected Play() : this(false) { }
	protected Play(bool classic)
	{
		Host.Reset();
		Host.SetScreen(800, 480);
		Host.PrefsFolder = prefs;
		Scenes.Register(classic);
	}

	/// <summary>Saves what the player has reached before the game starts, then loads the scene.</summary>
	protected static void Start(object scene, params (string key, int value)[] saved)
	{
		foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
		if (scene is int i) Host.Load(i); else Host.Load((string)scene);
	}

	/// <summary>The game as a player starts it: the menu first, then the scene.</summary>
	protected static void Road(int scene, params (string key, int value)[] saved)
	{
		Start(0, saved);
		Do("frames 2");
		Host.Load(scene);
	}

	/// <summary>What the PlayerPrefs file keeps.</summary>
	protected static int Saved(string key)
	{
		Host.PrefsFolder = Host.PrefsFolder;
		return PlayerPrefs.GetInt(key);
	}

	protected static liikutaAutosIxberel Car => Script<liikutaAutosIxberel>("L200-FBX_oma");

	protected static void Do(params string[] commands)
	{
		foreach (string c in commands) Assert.True(Program.Command(c), c);
	}

	protected static bool Shows(string text) => Host.Drawn.Any(d => d.Text == text);
	protected static Drawn Drawn(string text) => Host.Drawn.FirstOrDefault(d => d.Text == text);
	protected static T Script<T>(string name) where T : Component => Host.FindAny(name).GetComponent<T>();

	public void Dispose()
	{
		Host.Reset();
		if (Directory.Exists(prefs)) Directory.Delete(prefs, true);
	}
}
