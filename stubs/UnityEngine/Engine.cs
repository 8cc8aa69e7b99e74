// Stands in for the Unity engine, which can't be had here: the scripts' base class with its
// coroutines, and the screen, frame time, application and system facts that the scripts read.
// There are no scenes, no browser and no graphics device: loading a level and opening an address
// are printed and kept where the host can read them, and SystemInfo gives fixed values that say so.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
		readonly List<(string name, IEnumerator routine)> coroutines = new List<(string, IEnumerator)>();

		/// <summary>Runs the routine up to its first yield at once; after that it is resumed once a frame.</summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) coroutines.Add((null, routine));
		}

		/// <summary>Starts this script's coroutine method of that name, which StopCoroutine can then stop by the name.</summary>
		public void StartCoroutine(string methodName, object value) {
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, new object[] { value });
			if (routine.MoveNext()) coroutines.Add((methodName, routine));
		}

		/// <summary>Stops every coroutine that was started by that name.</summary>
		public void StopCoroutine(string methodName) {
			coroutines.RemoveAll(coroutine => coroutine.name == methodName);
		}

		/// <summary>
		/// Host side: resumes each running coroutine once, as the engine does each frame. One that
		/// yielded a WWW waits until its request has ended. Returns how many are still running.
		/// </summary>
		public int ResumeCoroutines() {
			foreach ((string name, IEnumerator routine) coroutine in coroutines.ToArray()) {
				WWW www = coroutine.routine.Current as WWW;
				if ((www == null || www.isDone) && !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
			}
			return coroutines.Count;
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time {
		/// <summary>The host's frame time, in seconds.</summary>
		public static float deltaTime;
	}

	public static class Application {
		/// <summary>Host side: the level last loaded, or null.</summary>
		public static string loadedLevelName;
		/// <summary>Host side: the address last opened, or null.</summary>
		public static string openedURL;

		public static void LoadLevel(string name) {
			Console.WriteLine("Application.LoadLevel " + name);
			loadedLevelName = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL " + url);
			openedURL = url;
		}
	}

	public static class SystemInfo {
		public const string graphicsDeviceVendor = "none (engine stand-in)";
		public const string graphicsDeviceName = "no graphics device";
		public const string graphicsDeviceVersion = "none";
		public const int graphicsMemorySize = 0;
	}
}
