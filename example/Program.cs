using System;
using UnityEngine;

// The start: plays Unity's part at launch. It creates the first scene's persistent objects, the
// GameManager and the background music object, runs the loop a few seconds and prints the state
// the game loaded. Progress is kept in PlayerPrefs, so a second run reads what the first saved.
public static class Program
{
	public static void Main()
	{
		GameObject music = new GameObject("bgmusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<bgmusicScript>();
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		PlayerLoop.Run(3f);
		Console.WriteLine("gold " + GlobalVar.myGold + ", wave " + GlobalVar.nowWave + ", hero level " + GlobalVar.LeonidasLevel);
		Console.WriteLine("troop slots " + GlobalVar.An1 + " " + GlobalVar.An2 + " " + GlobalVar.An3 + " " + GlobalVar.An4 + " " + GlobalVar.An5);
		Console.WriteLine("next hero level costs " + GameManager._Leonidas.NeedGlod + ", swordsman level " + ArmyManager.Swordsman.NowLevel);
		// A start that changes nothing saves what it loaded, so the next run reads the same.
		GameManager.saveslot();
	}
}
