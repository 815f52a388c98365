// Stand-in for the Holoville.HOTween tween library: moves the named Vector3 properties of a target
// to their ends over a duration, along the bounce-in-and-out curve, each frame through a component
// that it adds to the scene.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { EaseInOutBounce }

	public class TweenParms
	{
		internal readonly Dictionary<string, Vector3> ends = new Dictionary<string, Vector3>();
		internal float delay;

		/// <summary>
		/// Only Vector3 end values are taken here. HOTween's Prop accepts an end value of any
		/// tweenable type.
		/// </summary>
		public TweenParms Prop(string propertyName, Vector3 endValue) { ends[propertyName] = endValue; return this; }
		public TweenParms Ease(EaseType easeType) => this;
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
	}

	public static class HOTween
	{
		/// <summary>
		/// This returns nothing, whereas HOTween.To returns the Tweener it creates.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			GameObject runner = GameObject.Find("HOTween") ?? new GameObject("HOTween");
			(runner.GetComponent<Tweens>() ?? runner.AddComponent<Tweens>()).tweens.Add(new Tween { target = target, duration = duration, parms = parms, elapsed = -parms.delay });
		}
	}

	internal class Tween
	{
		public object target;
		public float duration, elapsed;
		public TweenParms parms;
		public Dictionary<string, Vector3> starts;
	}

	/// <summary>The component that advances every tween by Time.deltaTime.</summary>
	public class Tweens : MonoBehaviour
	{
		internal readonly List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (Tween tween in tweens.ToArray())
			{
				tween.elapsed += Time.deltaTime;
				if (tween.elapsed < 0) continue;
				if (tween.starts == null)
				{
					tween.starts = new Dictionary<string, Vector3>();
					foreach (string name in tween.parms.ends.Keys) tween.starts[name] = (Vector3)Property(tween, name).GetValue(tween.target);
				}
				float t = Bounce(Mathf.Clamp01(tween.elapsed / tween.duration));
				foreach (KeyValuePair<string, Vector3> end in tween.parms.ends)
					Property(tween, end.Key).SetValue(tween.target, tween.starts[end.Key] + (end.Value - tween.starts[end.Key]) * t);
				if (tween.elapsed >= tween.duration) tweens.Remove(tween);
			}
		}

		static PropertyInfo Property(Tween tween, string name) => tween.target.GetType().GetProperty(name);

		static float BounceOut(float t)
		{
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}

		static float Bounce(float t) => t < 0.5f ? (1 - BounceOut(1 - t * 2)) / 2 : BounceOut(t * 2 - 1) / 2 + 0.5f;
	}
}
