using UnityEngine;

/// <summary>
/// The loading overlay each scene holds. show fades it in and then changes the scene; fadeto0
/// fades it out and hides it once the new scene is ready.
/// </summary>
public class loading : MonoBehaviour
{
	public UISprite bg; //遮罩
	public float fadeTime = 0.5f;
	string nextSense;

	/// <summary>
	/// Fades the overlay in, then GameManager.loadsense(sense).
	/// </summary>
	public void show(string sense)
	{
		nextSense = sense;
		gameObject.SetActive(true);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", fadeTime, "onUpdate", "setAlpha", "onComplete", "doload", "EaseType", "linear"));
	}

	/// <summary>
	/// Fades the overlay out, then hides it.
	/// </summary>
	public void fadeto0()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", fadeTime, "onUpdate", "setAlpha", "onComplete", "dohide", "EaseType", "linear"));
	}

	void setAlpha(float val)
	{
		if (bg != null)
		{
			bg.color = new Color(bg.color.r, bg.color.g, bg.color.b, val);
		}
	}

	void doload()
	{
		GameManager.loadsense(nextSense);
	}

	// A scene change asked for while fading out keeps the overlay up.
	void dohide()
	{
		if (nextSense == null)
		{
			gameObject.SetActive(false);
		}
	}
}
