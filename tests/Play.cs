using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Test helpers: a fresh world (as a new process starts), frames at 50 per second.</summary>
static class Play
{
	public const float Frame = 0.02f;

	public static void Fresh (int seed = 1, bool keepSaved = false)
	{
		Host.Reset (keepSaved);
		UnityEngine.Random.InitState (seed);
		Constants.canChangeSpeed = Constants.canIncreaseObstacles = false;
		Constants.hitGoodMailboxTutorial = Constants.checkEveryFrameMailboxes = Constants.startCountingThrownNewspapers = false;
		Constants.coinMultiplier = 1;
		Constants.numberOfCoins = Constants.numberOfWheels = Constants.numberOfRevives = 0;
	}

	public static GameScene Scene (int seed = 1)
	{
		Fresh (seed);
		return GameScene.Load ();
	}

	public static void For (float seconds)
	{
		for (float t = 0; t < seconds; t += Frame)
			Host.Step (Frame);
	}

	/// <summary>Steps frames until the condition holds; false if it still fails after the given seconds.</summary>
	public static bool Until (Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition (); t += Frame)
			Host.Step (Frame);
		return condition ();
	}

	/// <summary>Steps frames in real time, for requests to the servers stand-in, until the condition holds (10 s at most).</summary>
	public static bool Await (Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition (); i++) {
			System.Threading.Thread.Sleep (10);
			Host.Step (Frame);
		}
		return condition ();
	}

	/// <summary>A new object holding one component.</summary>
	public static T Make<T> (string name, Transform parent = null) where T : Component
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent);
		return g.AddComponent<T> ();
	}

	public static void Key (KeyCode key)
	{
		Input.PressKey (key);
		Host.Step (Frame);
	}
}
