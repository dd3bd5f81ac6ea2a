using UnityEngine;

/// <summary>
/// Fades a full-screen overlay to black or back. The overlay starts black and fades in when the
/// scene starts; BeginFade(1) fades it out again before a scene change.
/// </summary>
public class Fading : MonoBehaviour {

	public CanvasGroup overlay;
	// Seconds a whole fade takes.
	public float fadeTime = 0.8f;
	int fadeDir = -1;

	// Update is called once per frame
	void Update () {
		overlay.alpha = Mathf.Clamp01(overlay.alpha + fadeDir * Time.deltaTime / fadeTime);
	}

	/// <summary>
	/// 1 fades to black, -1 back; returns how long that takes, so the caller can wait for it.
	/// </summary>
	public float BeginFade(int direction) {
		fadeDir = direction;
		return fadeTime;
	}
}
