/*
 * Static helpers: rounding, making a prefab copy under a parent, starting an alpha fade that ends
 * in the object's EndAnimeTarget, and turning a mark character into newlines.
 */
using System;
using UnityEngine;

namespace MyLibrary
{
	public static class MyMethod
	{
		public static float ToHalfAdjust(float value, int digits)
		{
			// Rounding through decimal sends halves away from zero: 2.5 to 0 digits gives 3.
			return (float)Math.Round((decimal)value, digits, MidpointRounding.AwayFromZero);
		}

		public static GameObject _ObjectInstanceStartRetrun(string path, Transform parent)
		{
			GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(path));
			go.transform.parent = parent;
			return go;
		}

		public static void _setTweenAlpha(ref GameObject go, float time, float from, float to)
		{
			TweenAlpha tween = TweenAlpha.Begin(go, time, to);
			tween.from = from;
			tween.onFinished = go.GetComponent<EndAnimeTarget>()._EndAnimation;
		}

		public static string _TextReplacement(string text, char mark)
		{
			return text.Replace(mark, '\n');
		}
	}
}
