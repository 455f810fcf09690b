using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a fresh engine, stored preferences and GameManager state for each test, and objects built as a
/// scene file would.
/// </summary>
static class Scene
{
	static readonly FieldInfo[] statics = typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Static);

	static readonly object[] defaults = statics.Select(f => f.GetValue(null)).ToArray();

	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");

	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		File.Delete(Prefs);
		Engine.Reset();
		for (int i = 0; i < statics.Length; i++)
		{
			statics[i].SetValue(null, defaults[i]);
		}
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.AddComponent<T>();
	}

	public static T With<T>(this Component component) where T : Component, new()
	{
		return (T)component.GetComponent(typeof(T)) ?? component.gameObject.AddComponent<T>();
	}
}
