// Stand-in for HOTween: moves a field or property of an object to a value over game time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { Linear, EaseInOutCubic }

	public class TweenParms {
		internal string property;
		internal object value;
		internal EaseType ease;

		public TweenParms Prop (string name, object value) {
			// Keeps only the last Prop, whereas HOTween's TweenParms collects every property it is
			// given.
			property = name;
			this.value = value;
			return this;
		}
		public TweenParms Ease (EaseType ease) {
			this.ease = ease;
			return this;
		}
	}

	public class HOTween : MonoBehaviour {
		static HOTween player;
		List<Func<float, bool>> tweens = new List<Func<float, bool>>();

		/// <summary>
		/// Returns nothing, whereas HOTween.To returns the Tweener it creates.
		/// </summary>
		public static void To (object target, float duration, TweenParms parms) {
			FieldInfo field = target.GetType().GetField(parms.property);
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			object from = field != null ? field.GetValue(target) : property.GetValue(target);
			object to = Convert.ChangeType(parms.value, from.GetType());
			float elapsed = 0;
			if (!player) {
				GameObject go = new GameObject("HOTween");
				player = go.AddComponent<HOTween>();
				DontDestroyOnLoad(go);
			}
			player.tweens.Add(deltaTime => {
				elapsed += deltaTime;
				float t = Math.Min(elapsed / duration, 1);
				float e = parms.ease == EaseType.Linear ? t : t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
				object value = t == 1 ? to : Lerp(from, to, e);
				if (field != null) {
					field.SetValue(target, value);
				} else {
					property.SetValue(target, value);
				}
				return t == 1;
			});
		}

		static object Lerp (object from, object to, float e) {
			if (from is Color a) {
				Color b = (Color)to;
				return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
			}
			double start = Convert.ToDouble(from);
			return Convert.ChangeType(start + (Convert.ToDouble(to) - start) * e, from.GetType());
		}

		void Update () {
			tweens.RemoveAll(tween => tween(Time.deltaTime));
		}
	}
}
