// Stand-in for the Unity engine's player loop: the host calls that build nothing themselves but run frames as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each frame: Awake and Main of new scripts, then Start; one fixed step (FixedUpdate, rigidbody motion,
	/// WaitForFixedUpdate); Update; coroutines; LateUpdate; then the frame's Destroy calls and a level load.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Object> destroying = new List<Object>();

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static long frameCount;

		internal static double time;

		public static void Frame()
		{
			frameCount++;
			time = frameCount * (double)Time.fixedDeltaTime;
			foreach (Component script in Live().Where(s => !s.awoken).ToArray())
			{
				script.awoken = true;
				Call(script, "Awake");
				Call(script, "Main");
			}
			foreach (Component script in Live().Where(s => s.awoken && !s.started).ToArray())
			{
				script.started = true;
				Call(script, "Start");
			}
			Component[] scripts = Live().Where(s => s.started).ToArray();
			Send(scripts, "FixedUpdate");
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(typeof(Rigidbody))).OfType<Rigidbody>().ToArray())
			{
				body.Step();
			}
			Resume(true);
			Send(scripts, "Update");
			Resume(false);
			Send(scripts, "LateUpdate");
			foreach (Object obj in destroying.ToArray())
			{
				Remove(obj);
			}
			destroying.Clear();
			if (Application.levelToLoad != null)
			{
				foreach (GameObject gameObject in objects.Where(o => !o.transform.root.gameObject.kept).ToArray())
				{
					Remove(gameObject);
				}
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// Destroys every object and clears input, time and pending load; stored preferences are read again at their next use.
		/// </summary>
		public static void Reset()
		{
			objects.ToList().ForEach(Remove);
			destroying.Clear();
			coroutines.Clear();
			Input.axes.Clear();
			Input.buttons.Clear();
			Input.keys.Clear();
			PlayerPrefs.values = null;
			Application.levelToLoad = null;
			Application.loadedLevelName = "";
			frameCount = 0;
			time = 0;
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			objects.Remove(gameObject);
			gameObject.components.ForEach(c => c.destroyed = true);
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled && !s.destroyed);
		}

		static void Send(Component[] scripts, string methodName)
		{
			foreach (MonoBehaviour script in scripts)
			{
				if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
				{
					Call(script, methodName);
				}
			}
		}

		/// <summary>
		/// Calls a script's method by name, with the value when it takes one; an IEnumerator it returns runs as a
		/// coroutine. An exception is written to the error output, and the frame goes on.
		/// </summary>
		internal static void Call(Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			if (method == null)
			{
				return;
			}
			try
			{
				object result = method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine)
				{
					StartCoroutine((MonoBehaviour)component, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			try
			{
				coroutine.done = !coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				coroutine.done = true;
			}
			if (coroutine.done)
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.waitingFor = coroutine.routine.Current;
			coroutine.since = time;
		}

		/// <summary>
		/// Resumes the coroutines whose wait is over: in the fixed step those waiting for it, else the others.
		/// </summary>
		static void Resume(bool fixedStep)
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(coroutine);
					continue;
				}
				object wait = coroutine.waitingFor;
				if ((wait is WaitForFixedUpdate) != fixedStep || coroutine.since >= time)
				{
					continue;
				}
				if (wait is WWW www)
				{
					www.Wait();
				}
				if (wait is WaitForSeconds seconds && time < coroutine.since + seconds.seconds - 1e-6)
				{
					continue;
				}
				if (wait is Coroutine inner && !inner.done)
				{
					continue;
				}
				Step(coroutine);
			}
		}
	}
}
