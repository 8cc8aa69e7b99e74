// Does the engine player's part, which can't be had here: creates the script named on the command
// line, calls Start once, then runs frames at a fixed frame time of 1/60 s (coroutines, then
// OnGUI), delivering the clicks in order. It prints the first frame after Start and after each
// click, and the frame where things settle (no coroutine left running, or a level loaded), leaving
// out a frame that is the same as the last one printed. A level load ends the run.
// Usage: Player instructionsGUI|demo [WIDTHxHEIGHT] [click ...]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

public static class Player {
	public static void Main(string[] args) {
		Match size = Regex.Match(args.Length > 1 ? args[1] : "", @"^(\d+)x(\d+)$");
		if (size.Success) {
			Screen.width = int.Parse(size.Groups[1].Value);
			Screen.height = int.Parse(size.Groups[2].Value);
		}
		Time.deltaTime = 1f / 60;
		// The engine's state is static: a level loaded by an earlier run in this process doesn't count.
		Application.loadedLevelName = null;
		MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(typeof(demo).Assembly.GetType(args[0], true));
		// In the engine mySkin is set on the scene's object; here it is a blank skin.
		if (script is instructionsGUI help) help.mySkin = new GUISkin();
		script.GetType().GetMethod("Start")?.Invoke(script, null);
		MethodInfo onGUI = script.GetType().GetMethod("OnGUI");

		int frame = 0, running = 0;
		string[] printed = null;
		void Frame(string click) {
			if (frame++ > 0) {
				Thread.Sleep(TimeSpan.FromSeconds(Time.deltaTime));
				running = script.ResumeCoroutines();
			}
			GUI.BeginPass(click);
			onGUI.Invoke(script, null);
		}
		void Print() {
			if (printed != null && printed.SequenceEqual(GUI.lines)) return;
			printed = GUI.lines.ToArray();
			Console.WriteLine("frame " + frame + " (" + ((frame - 1) * Time.deltaTime).ToString("0.00", CultureInfo.InvariantCulture) + " s):");
			foreach (string line in printed) Console.WriteLine("\t" + line);
		}

		// The null before the clicks stands for the first frame after Start.
		foreach (string click in args.Skip(size.Success ? 2 : 1).Prepend(null)) {
			Frame(click);
			Print();
			// A coroutine that the frame started is counted after the next frame has resumed it.
			if (Application.loadedLevelName == null) {
				do Frame(null); while (running > 0 && Application.loadedLevelName == null);
			}
			Print();
			if (Application.loadedLevelName != null) return;
		}
	}
}
