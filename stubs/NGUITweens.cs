// Stand-in for NGUI's tweens: UITweener, TweenPosition and TweenScale, played on unscaled time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong
	}

	public Style style = Style.Once;
	public float duration = 1f;
	float factor;
	int direction = 1;

	public void PlayForward ()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse ()
	{
		direction = -1;
		enabled = true;
	}

	void Update ()
	{
		factor += duration > 0 ? direction * Time.unscaledDeltaTime / duration : direction;
		if (style == Style.Loop && factor > 1) {
			factor -= 1;
		} else if (style == Style.PingPong && (factor > 1 || factor < 0)) {
			factor = factor > 1 ? 2 - factor : -factor;
			direction = -direction;
		} else if (style == Style.Once && (factor >= 1 || factor <= 0)) {
			factor = Mathf.Clamp01 (factor);
			enabled = false;
		}
		Sample (factor);
	}

	protected abstract void Sample (float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample (float factor)
	{
		transform.localPosition = Vector3.Lerp (from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample (float factor)
	{
		transform.localScale = Vector3.Lerp (from, to, factor);
	}
}
