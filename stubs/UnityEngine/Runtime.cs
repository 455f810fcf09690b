// Stand-in for the Unity engine: time, input, levels, stored preferences, screen, log, web requests and yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float fixedDeltaTime { get { return 0.02f; } }

		/// <summary>
		/// Fixed at 0.02 s every frame, while Unity's varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return fixedDeltaTime; } }

		public static float time { get { return (float)Engine.time; } }

		public static float fixedTime { get { return time; } }

		/// <summary>
		/// The time getters here never read this, while in Unity it scales time and deltaTime.
		/// </summary>
		public static float timeScale = 1;
	}

	/// <summary>
	/// The host sets axes, buttons and keys; a change shows in GetButtonDown, GetButtonUp and GetKeyDown for the
	/// one frame after it.
	/// </summary>
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static readonly Dictionary<string, (bool down, long frame)> buttons = new Dictionary<string, (bool, long)>();

		internal static readonly Dictionary<string, (bool down, long frame)> keys = new Dictionary<string, (bool, long)>();

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool down)
		{
			buttons[buttonName] = (down, Engine.frameCount + 1);
		}

		public static void SetKey(string name, bool down)
		{
			keys[name] = (down, Engine.frameCount + 1);
		}

		public static float GetAxis(string axisName)
		{
			// Returns the value as set, with no smoothing toward it as Unity's axes have, so it
			// matches GetAxisRaw.
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static float GetAxisRaw(string axisName)
		{
			return GetAxis(axisName);
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.TryGetValue(buttonName, out var state) && state.down;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttons.TryGetValue(buttonName, out var state) && state.down && state.frame == Engine.frameCount;
		}

		public static bool GetButtonUp(string buttonName)
		{
			return buttons.TryGetValue(buttonName, out var state) && !state.down && state.frame == Engine.frameCount;
		}

		public static bool GetKey(string name)
		{
			return keys.TryGetValue(name, out var state) && state.down;
		}

		public static bool GetKeyDown(string name)
		{
			return keys.TryGetValue(name, out var state) && state.down && state.frame == Engine.frameCount;
		}

		public static bool anyKey { get { return buttons.Values.Any(b => b.down) || keys.Values.Any(k => k.down); } }
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		LinuxPlayer
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; } = "";

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// Loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
		}
	}

	/// <summary>
	/// A key=value text file named by the PLAYERPREFS setting (playerprefs.txt), read at first use and written at
	/// every Set.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static string FileName { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
					{
						foreach (string line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
						{
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
			File.WriteAllLines(FileName, Values.Select(v => v.Key + "=" + v.Value));
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : "";
		}
	}

	public static class Screen
	{
		public static int width = 1024;

		public static int height = 768;

		public static bool fullScreen = false;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// A real HTTP GET (HttpClient, so the HTTP_PROXY setting applies).
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		readonly Task<HttpResponseMessage> request;

		public WWW(string url)
		{
			request = client.GetAsync(url);
		}

		bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get
			{
				if (!isDone) return null;
				if (request.IsFaulted) return request.Exception.InnerException.Message;
				return request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode).ToString() + " " + request.Result.ReasonPhrase;
			}
		}

		public string text { get { return isDone && !request.IsFaulted ? request.Result.Content.ReadAsStringAsync().Result : ""; } }

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		internal void Wait()
		{
			((IAsyncResult)request).AsyncWaitHandle.WaitOne();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;

		internal System.Collections.IEnumerator routine;

		internal object waitingFor;

		internal double since;

		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is never added here, while Unity adds it when the script is attached.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
