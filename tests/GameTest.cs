using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's, the store's and the prefs' static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine, with what the game prints captured.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter console = new StringWriter();
	readonly TextWriter original = Console.Out;

	protected GameTest()
	{
		EngineHost.Reset();
		Console.SetOut(console);
	}

	public void Dispose()
	{
		Console.SetOut(original);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Output()
	{
		var text = console.ToString();
		console.GetStringBuilder().Clear();
		return text;
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static void Run(float seconds) => EngineHost.Run(seconds);

	/// <summary>The main menu on a fresh install, after its first frame; prefs set by the caller come first.</summary>
	protected static ButtonControll_old OpenMenu(Action prefs = null)
	{
		Scenes.Start();
		prefs?.Invoke();
		Run(0.1f);
		return Find<ButtonControll_old>("ButtonActions");
	}
}
