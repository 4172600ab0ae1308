using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The level as the example loads it: each load starts from an empty scene, no stored progress and
/// Constants as a new run of the game has them, then lets the mission screen slide in and pause.
/// </summary>
static class Level
{
	static Dictionary<FieldInfo, object> constants;

	public static void Load(Action setup = null)
	{
		Engine.Reset();
		if (constants == null)
			constants = typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var field in constants)
			field.Key.SetValue(null, field.Value);
		setup?.Invoke();
		LevelScene.Load();
		Engine.Advance(1);
	}

	// The player taps Continue on the mission screen, and the screen slides out.
	public static void Start()
	{
		Send("Hud", "onMissionContinuePressed");
		Engine.Advance(0.6f);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	public static bool Active(string name) => Find(name).activeSelf;
	public static string Text(string name) => Get<TextMesh>(name).text;
	public static float Y(string name) => Find(name).transform.localPosition.y;
	public static void Send(string name, string method, object arg = null) => Find(name).SendMessage(method, arg);
	public static void Enter(string trigger, string by = "Player") => Find(by).SendMessage("OnTriggerEnter", Find(trigger).collider);
	public static void Exit(string trigger) => Find("Player").SendMessage("OnTriggerExit", Find(trigger).collider);
	public static int Count(string line) => Engine.log.Count(l => l == line);
}
