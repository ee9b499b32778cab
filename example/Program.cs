/*
 * Runs the game without a screen: it registers the scene builders, reports Android as the platform
 * and loads the start scene, then turns each typed line into input and frames until input ends or
 * the game quits.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

// Starts the game on the stand-in engine as a phone would, and plays it from typed commands.
static class Program
{
	const float FrameSeconds = 1 / 60f;

	static void Main()
	{
		Scenes.Register();
		Application.platform = RuntimePlatform.Android;
		// LoadLevel only records the name. The zero-second frame builds the scene and sends Awake,
		// and the next frame runs Start and the first Update.
		Application.LoadLevel("start");
		Application.Frame(0);
		Application.Frame(FrameSeconds);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0)
				continue;
			switch (word[0])
			{
				case "tap":
					GUI.tapped = word[1];
					Application.Frame(FrameSeconds);
					break;
				case "tilt":
					// Sets the accelerometer but runs no frame, so a tilt acts only at the next
					// tap, key or wait.
					Input.acceleration = new Vector3(Number(word[1]), Number(word[2]), Number(word[3]));
					break;
				case "key":
					Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
					Application.Frame(FrameSeconds);
					break;
				case "wait":
					Wait(Number(word[1]));
					break;
				case "show":
					Console.WriteLine(string.Join(Environment.NewLine, GUI.drawn));
					break;
				default:
					Console.WriteLine("commands: tap STYLE, tilt X Y Z, key Escape, wait SECONDS, show");
					break;
			}
		}
		// End of input also quits, so every object still gets OnDestroy.
		if (!Application.hasQuit)
			Application.Quit();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Runs frames of the real time that passes, about 60 a second.
	static void Wait(float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (clock.Elapsed.TotalSeconds < seconds && !Application.hasQuit)
		{
			// Each frame's delta is the time measured since the last frame, so a sleep that
			// overruns still advances game time by the real amount.
			Thread.Sleep(15);
			double now = clock.Elapsed.TotalSeconds;
			Application.Frame((float)(now - last));
			last = now;
		}
	}
}
