using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using prime31;
using UnityEngine;

// The host's part in the tests: a new game, the first scene's objects, and objects a scene or
// prefab would hold, wired before they wake as Unity wires them.
static class Host
{
	// A clean engine, no saved progress and GlobalVar's new-game values.
	public static void Reset()
	{
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		Restore();
		GameCenterMultiplayerBinding.messages.Clear();
		GameCenterMultiplayerBinding.calls.Clear();
		EtceteraManager.alerts.Clear();
		AndroidPurchases.asked.Clear();
		AndroidPurchases.paid.Clear();
		AdMobUnityPlugin.adsShown = false;
		Social.signInAllowed = Social.signedIn = false;
		Social.reports.Clear();
	}

	// The static fields of GlobalVar and PvP as a new game's, read before any test ran (.NET does not
	// run a type initializer twice); collections start empty.
	static readonly List<KeyValuePair<FieldInfo, object>> newGame = Snapshot(typeof(GlobalVar), typeof(PvP));

	static List<KeyValuePair<FieldInfo, object>> Snapshot(params Type[] types)
	{
		List<KeyValuePair<FieldInfo, object>> values = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in types)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
				if (!f.IsInitOnly && !f.IsLiteral) values.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		return values;
	}

	// The managers whose static entries hold the upgrade tables.
	public static readonly Type[] tables = { typeof(ArmyManager), typeof(CastleManager), typeof(ItemManager), typeof(MagicManager) };

	// GlobalVar and PvP back to a new game's values, and the managers' entries new, as a new
	// process has them.
	public static void Restore()
	{
		foreach (KeyValuePair<FieldInfo, object> v in newGame)
			v.Key.SetValue(null, v.Value is ICollection ? Activator.CreateInstance(v.Key.FieldType) : v.Value);
		foreach (Type m in tables)
			foreach (FieldInfo f in m.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				object kind = Array.Find(f.FieldType.GetFields(), k => k.FieldType.IsEnum).GetValue(f.GetValue(null));
				f.SetValue(null, Activator.CreateInstance(f.FieldType, kind));
			}
	}

	// Reset, then the start: the GameManager and the background music object, as the example does.
	public static GameObject Start()
	{
		Reset();
		GameObject music = new GameObject("bgmusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<bgmusicScript>();
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		PlayerLoop.Frame();
		return manager;
	}

	// An inactive object: add and wire its components, then SetActive(true) wakes them.
	public static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A component on an object of its own, awake at once (widgets and plain parts).
	public static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	// A prefab at a Resources path, holding the given components; Instantiate makes live copies.
	public static GameObject Prefab(string path, params System.Type[] components)
	{
		GameObject go = PlayerLoop.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
		foreach (System.Type t in components) go.AddComponent(t);
		Resources.Add(path, go);
		return go;
	}
}
