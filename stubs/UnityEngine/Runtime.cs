// Stand-in for the Unity engine: time, input, screen, application, logging, movies and WWW.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time;
		public static float timeScale = 1f;
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = 0; timeScale = 1f; }
	}

	public enum KeyCode { None, Escape, Space, Return, Alpha1, Alpha2 }

	/// <summary>Input as the host feeds it (Engine.KeyDown, Input.MouseDown ... ) for the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> keysDown = new HashSet<string>();
		static readonly bool[] buttonDown = new bool[3], buttonUp = new bool[3], buttonHeld = new bool[3];
		public static Vector3 mousePosition;

		internal static void Reset() { keysDown.Clear(); Array.Clear(buttonDown); Array.Clear(buttonUp); Array.Clear(buttonHeld); mousePosition = Vector3.zero; }
		internal static void EndFrame() { keysDown.Clear(); Array.Clear(buttonDown); Array.Clear(buttonUp); }

		// Host side (not Unity's).
		public static void PressKey(string key) { keysDown.Add(key.ToLowerInvariant()); }
		public static void MouseDown(Vector2 position) { mousePosition = position; buttonDown[0] = buttonHeld[0] = true; }
		public static void MouseMove(Vector2 position) { mousePosition = position; }
		public static void MouseUp(Vector2 position) { mousePosition = position; buttonUp[0] = true; buttonHeld[0] = false; }

		public static bool GetKeyDown(string key) { return keysDown.Contains(key.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key)
		{
			string name = key.ToString().StartsWith("Alpha") ? key.ToString().Substring(5) : key.ToString();
			return GetKeyDown(name);
		}
		public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
		public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }
		public static bool GetMouseButton(int button) { return buttonHeld[button]; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
		static Screen() { Reset(); }
		internal static void Reset()
		{
			// Fixed at 1080 by 1920 here, whereas Unity reports the device's real screen size.
			width = 1080; height = 1920; orientation = ScreenOrientation.AutoRotation;
			autorotateToLandscapeLeft = autorotateToLandscapeRight = autorotateToPortrait = autorotateToPortraitUpsideDown = true;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>Set by the host; the stand-in makes no network check.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>Where saved data lives; the environment setting PERSISTENT_DATA_PATH moves it.</summary>
		public static string persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
			?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "football-game");
		/// <summary>Every address OpenURL was asked to open, in order (nothing is fetched).</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		internal static void Reset() { loadedLevelName = ""; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; OpenedUrls.Clear(); }

		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadScene(name); }
	}

	public static class Debug
	{
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Host setting: also write each log line to the console.</summary>
		public static bool Echo;
		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Logs.Add(text);
			if (Echo) Console.WriteLine(text);
		}
		/// <summary>
		/// Unlike Unity, an error is stored and echoed exactly like an ordinary log line, with
		/// nothing marking it as an error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	/// <summary>The device's movie player: records the movie and returns at once.</summary>
	public static class Handheld
	{
		public static readonly List<string> Movies = new List<string>();
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode)
		{
			Movies.Add(path);
			Debug.Log("Movie played: " + path);
			return true;
		}
	}

	/// <summary>An HTTP GET run in the background, as Unity's WWW.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string error { get; private set; }
		public string text { get; private set; } = "";
		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url) { task = Task.Run(() => Fetch(url)); }

		async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					foreach (var h in response.Headers.Concat(response.Content.Headers))
						responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) error = ((int)response.StatusCode).ToString() + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.Message; }
		}

		/// <summary>
		/// Does nothing here, so the request runs on, whereas disposing Unity's WWW stops its
		/// download.
		/// </summary>
		public void Dispose() { }
	}
}
