using System;
using UnityEngine;
using Xunit;

// Each test starts the game the way the host does, after wiping the saved prefs; no script may throw.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		// Wiped so that no test sees prefs saved by an earlier one.
		PlayerPrefs.DeleteAll();
		// A fixed seed makes random spawns and drops repeat, so tests can assert on them.
		UnityEngine.Random.seed = 7;
	}

	protected static void Start(params string[] commands)
	{
		Host.Start();
		Run(commands);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
	}

	protected static bool Logged(string text)
	{
		return Engine.log.Exists(line => line.Contains(text));
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool IsShown(string name)
	{
		GameObject g = GameObject.Find(name);
		// A missing object counts as not shown rather than throwing.
		return g != null && g.renderer.enabled;
	}

	public void Dispose()
	{
		// xUnit disposes each test's instance after it runs, so any script error the engine logged
		// fails that test.
		Assert.Empty(Engine.errors);
	}
}
