using UnityEngine;

/// <summary>
/// The "Fader": fadeOut darkens the screen, raising the black overlay's alpha from 0 to 1 over
/// fadeTime seconds.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	public float fadeTime = 5f;
	public Color overlay = Color.clear;
	bool fading;

	public void fadeOut ()
	{
		fading = true;
	}

	void Update ()
	{
		if (fading)
			overlay.a = Mathf.Clamp01(overlay.a + Time.deltaTime / fadeTime);
	}
}
