// Stand-in for NGUI: the widgets that the scripts set, and TweenAlpha, which fades its object's sprite frame by frame.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Material material;
	public float alpha = 1f;
	public Texture mainTexture {
		get { return material.mainTexture; }
		set { material.mainTexture = value; }
	}
}
public class UILabel : MonoBehaviour { public string text; }
public class UISlider : MonoBehaviour { public float value; }

public class TweenAlpha : MonoBehaviour {
	public float from, to;
	public Action onFinished;
	float duration, factor;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UISprite>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		GetComponent<UISprite>().alpha = from + (to - from) * factor;
		if (factor < 1f) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}
