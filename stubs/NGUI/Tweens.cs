// Replacement for the NGUI widgets this game uses: the tweens. Play(forward) runs the tween from `from` to `to`
// (or back) over `duration` seconds, frame by frame.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1;
	public float factor;
	int direction;

	public void Play(bool forward) { direction = forward ? 1 : -1; }

	void Update()
	{
		if (direction == 0)
			return;
		factor = System.Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		if (factor == 0 || factor == 1)
			direction = 0;
		Apply(Vector3.Lerp(from, to, factor));
	}

	protected virtual void Apply(Vector3 value) { }
}

public class TweenScale : UITweener
{
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}

public class TweenPosition : UITweener
{
	protected override void Apply(Vector3 value) { transform.localPosition = value; }
}
