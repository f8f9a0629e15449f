// NGUI replacement, not the library: a colour tween on its object's widget.
using UnityEngine;

public class TweenColor : MonoBehaviour
{
	public Color from = Color.white;
	public Color to = Color.white;
	public float duration = 1;
	float factor;
	bool playing;

	/// <summary>Plays on from where it stands toward "to", over the duration, onto this object's widget.</summary>
	public void PlayForward() { playing = true; }

	void Update()
	{
		if (!playing) return;
		factor = Mathf.Clamp(factor + Time.deltaTime / duration, 0, 1);
		GetComponent<UIWidget>().color = Color.Lerp(from, to, factor);
		playing = factor < 1;
	}
}
