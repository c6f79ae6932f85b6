// Stand-in for NGUI's TweenAlpha: fades the alpha of the widget (or else the UIPanelAlpha) on
// its object. NGUI tweens run on real time, so a timeScale of 0 does not hold them.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float delay;
	[SerializeField]
	private float from = 1f;
	[SerializeField]
	private float to = 1f;
	[SerializeField]
	private float duration = 1f;
	private float beginTime;

	/// <summary>Fades the object's alpha from its current value to alpha over duration seconds,
	/// after delay seconds (set on the returned tween). A duration of 0 sets it at once.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null)
		{
			tween = go.AddComponent<TweenAlpha>();
		}
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.delay = 0;
		tween.beginTime = Time.realtimeSinceStartup;
		if (duration <= 0)
		{
			tween.value = alpha;
			tween.enabled = false;
		}
		else
		{
			tween.enabled = true;
		}
		return tween;
	}

	private float value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
			{
				return widget.alpha;
			}
			UIPanelAlpha panel = GetComponent<UIPanelAlpha>();
			return panel != null ? panel.alpha : 1f;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			UIPanelAlpha panel = GetComponent<UIPanelAlpha>();
			if (widget != null)
			{
				widget.alpha = value;
			}
			else if (panel != null)
			{
				panel.alpha = value;
			}
		}
	}

	void Update()
	{
		float elapsed = Time.realtimeSinceStartup - beginTime - delay;
		if (elapsed < 0)
		{
			return;
		}
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
		value = Mathf.Lerp(from, to, t);
		if (t >= 1)
		{
			enabled = false;
		}
	}
}
