// Stand-in for NGUI's NGUITools: PlaySound plays the clip through a stand-in AudioSource on an
// object of its own ("NGUI Sound"), made again when a scene change has destroyed it.
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSource;

	// No clip, no sound: answers null, as NGUI does.
	public static AudioSource PlaySound(AudioClip clip, float volume = 1f)
	{
		if (clip == null) return null;
		if (mSource == null)
		{
			GameObject go = new GameObject("NGUI Sound");
			mSource = go.AddComponent<AudioSource>();
		}
		mSource.PlayOneShot(clip, volume);
		return mSource;
	}
}
