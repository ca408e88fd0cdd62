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
		typeof(GlobalVar).TypeInitializer.Invoke(null, null);
		typeof(PvP).TypeInitializer?.Invoke(null, null);
		GameCenterMultiplayerBinding.messages.Clear();
		GameCenterMultiplayerBinding.calls.Clear();
		EtceteraManager.alerts.Clear();
		AndroidPurchases.asked.Clear();
		AndroidPurchases.paid.Clear();
		AdMobUnityPlugin.adsShown = false;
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
