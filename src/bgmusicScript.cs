using UnityEngine;

/// <summary>
/// The background music object's script: it publishes itself as GlobalVar.bgMusic and lives across scenes.
/// </summary>
public class bgmusicScript : MonoBehaviour {
	public AudioClip hohoho;
	public AudioClip battleMusic;
	
	void Awake () {
		GlobalVar.bgMusic = this;
		DontDestroyOnLoad(gameObject);
	}
}
