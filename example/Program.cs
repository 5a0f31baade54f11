using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the game scene in real time at a fixed step. Keys typed on standard input: a lane left,
/// d lane right, space throw, q quit. It ends after the given seconds (60 by default), on q, at the
/// end of input or at game over, and prints the game-over summary.
/// </summary>
public static class Program
{
	const float Step = 0.02f;

	public static void Main (string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse (args [0], System.Globalization.CultureInfo.InvariantCulture) : 60;
		ConcurrentQueue<char> keys = new ConcurrentQueue<char> ();
		bool inputEnded = false;
		new Thread (() => {
			while (true) {
				int c = Console.IsInputRedirected ? Console.In.Read () : Console.ReadKey (true).KeyChar;
				if (c < 0)
					break;
				keys.Enqueue ((char)c);
			}
			inputEnded = true;
		}) { IsBackground = true }.Start ();

		GameScene scene = GameScene.Load ();
		Console.WriteLine ("a: lane left, d: lane right, space: throw, q: quit");
		Stopwatch clock = Stopwatch.StartNew ();
		int frames = 0;
		bool quit = false;
		while (frames * Step < seconds && !quit && !inputEnded && !scene.gameOverPopup.activeSelf) {
			char key;
			while (keys.TryDequeue (out key)) {
				switch (char.ToLowerInvariant (key)) {
				case 'a': Input.PressKey (KeyCode.A); break;
				case 'd': Input.PressKey (KeyCode.D); break;
				case ' ': Input.PressKey (KeyCode.Space); break;
				case 'q': quit = true; break;
				}
			}
			Host.Step (Step);
			frames++;
			if (frames % 50 == 0)
				Console.WriteLine ("{0,3}s  distance {1}  score {2}  lane {3}  newspapers {4}  coins {5}  hp {6}  blue {7}  red {8}",
					frames / 50, Constants.currentGameDistance, Constants.currentScore, scene.biker.lane, Constants.numberOfNewspaper,
					Constants.currentNumberOfCoins, scene.hitPoints.hp, Constants.pointsBlueMailbox, Constants.pointsRedMailbox);
			int wait = (int)(frames * Step * 1000 - clock.ElapsedMilliseconds);
			if (wait > 0)
				Thread.Sleep (wait);
		}
		Console.WriteLine ();
		Console.WriteLine ("GAME OVER");
		Console.WriteLine (Regex.Replace (Constants.getGameOverStatisticsString (), "<[^>]*>", string.Empty));
	}
}
